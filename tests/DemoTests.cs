/*
 * Drives the demo level through Game.Play and Game.Then, which replay typed commands such as
 * waits, taps and held keys. The tests then check the returned log text, plus positions, flags and
 * scripts read back from the scene. Tests that need exact frames call Engine.Step directly instead
 * of waiting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DemoTests {
	[Fact]
	public void IntroTypesTheStoryHidesThePlayerAndItsContinueButtonLoadsTheJeepLevel() {
		// At 1.9 s the story is still typing and the player jeep is still shown. By 2.2 s the jeep
		// is hidden and the continue button appears.
		var o = Game.Play("demo", "wait 1.9");
		Assert.Contains("label \"You Pi", o);
		Assert.DoesNotContain("hidden player jeep", o);
		Assert.DoesNotContain("button", o);
		o = Game.Then("wait 0.3");
		Assert.Contains("hidden player jeep", o);
		Assert.Contains("guitexture title alpha 0.5", o);
		Assert.Contains("button \"\" (960, 504, 269, 90)", o);
		// After the tap the button is drawn at (947, 504, 307, 102) rather than (960, 504, 269,
		// 90), and the activity indicator must come on before the jeep level loads.
		o = Game.Then("wait 1", "tap 1000 180", "wait 0.1");
		Assert.Contains("button \"\" (947, 504, 307, 102)", o);
		Assert.True(o.IndexOf("activity indicator on (Large)") < o.IndexOf("level jeep loaded"));
	}

	[Fact]
	public void CutsceneRunsCameraOneWithTheIdleClipsThenCameraTwoSwitchesOnTheHerosAI() {
		var o = Game.Play("demo", "wait 8.9");
		// The three idle clips must start in order within camera one's 8.9 s.
		Assert.True(o.IndexOf("clip idle1") < o.IndexOf("clip idle2") && o.IndexOf("clip idle2") < o.IndexOf("clip idle3"));
		var ai = Game.Script<playerAIStart>("ActionHero");
		Assert.False(ai.enabled);
		Assert.NotNull(GameObject.Find("Camera1"));
		o = Game.Then("wait 0.3");
		Assert.Contains("hidden Camera1", o);
		Assert.Contains("shown Camera2", o);
		Assert.True(ai.enabled);
	}

	[Fact]
	public void LandroverDrivesBackUntilItMeetsTheStopTrigger() {
		Game.Play("demo", "wait 1");
		Assert.Equal(-10, Game.At("landrover_01_vehdemo").z, 1);
		Game.Then("wait 4");
		Assert.Equal(-27, Game.At("landrover_01_vehdemo").z, 0);
		Assert.False(Game.Script<cameramovement>("landrover_01_vehdemo").enabled);
	}

	[Fact]
	public void ZoomCameraEasesTheMainCameraToFifteenAndHoldsItsPlace() {
		Game.Play("demo", "wait 0.1");
		// ZoomCamera is moved to the origin first, so the values read after 3 s come from the
		// script rather than from the level's placement.
		GameObject.Find("ZoomCamera").transform.position = Vector3.zero;
		Game.Then("wait 3");
		Assert.Equal(15, Camera.main.fieldOfView, 1);
		Assert.Equal(-562.3201f, Game.At("ZoomCamera").z, 3);
		Assert.Equal(4.008592f, GameObject.Find("ZoomCamera").transform.eulerAngles.x, 3);
	}

	[Fact]
	public void PoliceLightsAreOnForTwentyNineFramesAndOffForOne() {
		Game.Play("demo");
		var lights = Enumerable.Range(1, 3).Select(i => GameObject.Find("redlite" + i)).ToArray();
		// Each of 90 single steps records the frame number if the first light is off. Getting only
		// frames 31 and 61, which are 30 apart, means 29 frames on and then one off.
		var off = Enumerable.Range(1, 90).Where(f => { Engine.Step(); return !lights[0].activeSelf; }).ToList();
		Assert.Equal(new[] { 31, 61 }, off);
		Assert.All(lights, l => Assert.True(l.activeSelf == lights[0].activeSelf));
	}

	[Fact]
	public void PropsMoveByThemselvesAndTheCubeByTheArrowKeys() {
		var o = Game.Play("demo", "wait 1");
		Assert.Equal(15, Game.At("jeep prop").z, 1);
		Assert.Equal(52.5f, Game.At("plane").y, 1);
		Assert.InRange(Game.At("car").z, 0.09f, 0.11f);
		// Three track segments are created, each about 638.87 further along z.
		foreach (var z in new[] { "635.18)", "1274.05)", "1912.93)" }) Assert.Contains(z, o);
		Assert.Equal(3, o.Split('\n').Count(l => l.Contains("created track")));
		Game.Then("hold up 1", "hold right 0.5");
		Assert.Equal(15, Game.At("cube").z, 3);
		Assert.Equal(10, Game.At("cube").x, 3);
	}

	[Fact]
	public void SecondTerrainBatchBuildsThreeMoreSegmentsEightHundredFurtherOn() {
		Game.Play("demo", "wait 0.1");
		// Setting terrainmaking2 starts the second batch, whose first segment lies 800 beyond the
		// first batch's spacing: 1912.93 + 638.875 + 800 ≈ 3351.80.
		Game.Script<terraininstantiation1>("terrain").terrainmaking2 = true;
		var o = Game.Then("wait 0.02");
		foreach (var z in new[] { "3351.80)", "3990.68)", "4629.55)" }) Assert.Contains(z, o);
	}
}
