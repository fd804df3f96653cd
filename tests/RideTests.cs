/*
 * Plays the jeep level and checks the ride on the two movement scripts: the jeep's lane, speed
 * bands set by elapsed time, the sets shown at each marker and the track segments laid at each
 * finish line. It also checks the mission result after the finish and the bullet spawned by a
 * screen tap. Some tests write myTimer or a jeep's position directly and then step or wait one
 * short frame to read the effect.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RideTests {
	[Fact]
	public void JeepHoldsItsLaneAtTheSpeedOfItsTime() {
		Game.Play("jeep", "wait 1");
		Assert.Contains("moving 4.0/s", Game.Then("show jeep"));
		GameObject.Find("jeep").transform.position = new Vector3(3, 2, 10);
		Game.Then("wait 0.02");
		// x snaps back to the lane at -9.035055, and z gains 4 units/s over the 0.02 s waited: 10
		// + 0.08 = 10.08.
		Assert.Equal(-9.035055f, Game.At("jeep").x);
		Assert.Equal(10.08f, Game.At("jeep").z, 3);
	}

	[Fact]
	public void SpeedBandsFollowElapsedTime() {
		Game.Play("jeep", "wait 0.1");
		var ride = Game.Script<mainjeepmovement>("jeep");
		var drive = Game.Script<JeepMovement>("jeep2");
		// Each row holds elapsed time, jeep's speed and jeep2's speed. Up to 220 both match; after
		// that jeep slows from 14 to 8 by 290, while jeep2 keeps 16.
		float[,] bands = { { 10, 4, 4 }, { 30, 6, 6 }, { 60, 8, 8 }, { 100, 10, 10 }, { 130, 13, 13 }, { 170, 15, 15 }, { 220, 16, 16 }, { 260, 14, 16 }, { 267, 12, 16 }, { 275, 10, 16 }, { 290, 8, 16 } };
		for (int i = 0; i < bands.GetLength(0); i++) {
			ride.myTimer = drive.myTimer = bands[i, 0];
			float z1 = Game.At("jeep").z, z2 = Game.At("jeep2").z;
			Engine.Step();
			// Speed is the z gained in one Engine.Step divided by Engine.FrameTime.
			Assert.Equal(bands[i, 1], (Game.At("jeep").z - z1) / Engine.FrameTime, 2);
			Assert.Equal(bands[i, 2], (Game.At("jeep2").z - z2) / Engine.FrameTime, 2);
		}
	}

	[Fact]
	public void TheRideSwitchesTheSetsAtTheirMarkersAndFailsTheMissionAfterTheFinish() {
		var o = Game.Play("jeep", "wait 172");
		var order = new[] { "hidden set1", "shown set2", "shown set3", "shown set4", "shown set5", "2.41, 2551.80)", "shown missionfailedscreen" };
		// Zip pairs each entry with the next one, and the first of each pair must appear before
		// the second, so the whole list is checked in sequence.
		Assert.All(order.Zip(order.Skip(1)), p => Assert.True(o.IndexOf(p.First) >= 0 && o.IndexOf(p.First) < o.IndexOf(p.Second), p.First + " before " + p.Second));
	}

	[Fact]
	public void EachMarkerLeavesExactlyOneSetOn() {
		Game.Play("jeep", "wait 0.1");
		var ride = Game.Script<mainjeepmovement>("jeep");
		var drive = Game.Script<JeepMovement>("jeep2");
		float[] markers = { 180, 480, 880, 1250 };
		for (int k = 0; k < 4; k++) {
			// Both jeeps jump to marker k, after which only set k+1 (counting from zero) may be
			// active, and soldier k+2 replaces soldier k+1; for example, marker 180 leaves set2
			// and soldier 2.
			Game.JeepTo("jeep", markers[k]);
			Game.JeepTo("jeep2", markers[k]);
			Game.Then("wait 0.02");
			var sets = new[] { ride.set1, ride.set2, ride.set3, ride.set4, ride.set5 };
			var sets2 = new[] { drive.set1, drive.set2, drive.set3, drive.set4, drive.set5 };
			Assert.Equal(new[] { k + 1 }, Enumerable.Range(0, 5).Where(i => sets[i].activeSelf));
			Assert.Equal(new[] { k + 1 }, Enumerable.Range(0, 5).Where(i => sets2[i].activeSelf));
			Assert.NotNull(GameObject.Find("soldier " + (k + 2)));
			Assert.Null(GameObject.Find("soldier " + (k + 1)));
		}
	}

	[Theory]
	[InlineData(151, "shown missioncompletescreen")]
	[InlineData(150, "shown missionfailedscreen")]
	public void FifteenSecondsAfterTheFinishMoreThan150KillsCompleteTheMission(int kills, string screen) {
		Game.Play("jeep", "wait 0.02");
		// 151 kills complete the mission and 150 fail it, so more than 150 are needed.
		gameplay.enemycount = kills;
		Game.JeepTo("jeep", 1398);
		// From z 1398 the jeep moves at 7/s. No screen may show through 14.9 s, and one must show
		// by 15.1 s.
		var o = Game.Then("wait 1", "show jeep", "wait 13.9");
		Assert.Contains("moving 7.0/s", o);
		Assert.DoesNotContain("screen", o);
		o = Game.Then("wait 0.2");
		Assert.Contains(screen, o);
		// Removing the expected screen's text must leave no other mission screen shown.
		Assert.DoesNotContain("shown mission", o.Replace(screen, ""));
	}

	[Fact]
	public void EachFinishLinePlacesTheNextSegmentInPlaceOfTheOlder() {
		var o = Game.Play("jeep", "wait 0.02");
		Assert.Contains("2.41, 635.18)", o);
		Assert.Contains("created finish line at (-9.19, 2.41, 105.18)", o);
		float[] finish = { 105.175f, 744.05f, 1382.925f };
		int[][] live = { new[] { 635, 1274 }, new[] { 1274, 1913 }, new[] { 1913, 2552 } };
		for (int i = 0; i < 3; i++) {
			Game.JeepTo("jeep", finish[i]);
			o = Game.Then("wait 0.02");
			Assert.Contains("created finish line at (-9.19, 2.41, " + (finish[i] + 638.875f).ToString("0.00") + ")", o);
			Assert.Equal(live[i], GameObject.FindGameObjectsWithTag("track").Select(t => (int) System.Math.Round(t.transform.position.z)).OrderBy(z => z));
		}
	}

	[Fact]
	public void JeepMovementsFireSquareSpawnsABullet() {
		Assert.Contains("created bullet", Game.Play("jeep", "wait 0.02", "tap 1230 150"));
		// Taps at (1230, 250) and (1170, 150) must spawn no bullet.
		Assert.DoesNotContain("bullet", Game.Then("tap 1230 250", "tap 1170 150"));
	}
}
