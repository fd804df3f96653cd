/*
 * Plays the jeep level and checks combat. Shots fired by a screen tap kill targets in turn, each
 * with its death clip, effects and a rising kill label, and barrels clear only their named enemy
 * groups. Ground and tower soldiers run, climb and hit the hero for a fixed damage per shot. Aim
 * lines the muzzle up with a chosen target before firing, and damage is read from
 * gameUI1.playerHealth, which the tests expect to be 1000 while the hero is unhurt. Static flags
 * and health are also set directly to force pause, death and mission endings.
 */
using UnityEngine;
using Xunit;

public class FightTests {
	/// <summary>
	/// A tap at screen point (1100, 100); every shot in these tests is this command.
	/// </summary>
	const string Fire = "tap 1100 100";

	/// <summary>
	/// Places the muzzle point at the target's x and y, at depth fromZ, so the next Fire lines up
	/// with that target.
	/// </summary>
	static void Aim(string at, float fromZ) {
		var muzzle = GameObject.Find("muzzle point").transform;
		var target = Game.At(at);
		muzzle.position = new Vector3(target.x, target.y, fromZ);
	}

	/// <summary>Hits on the hero in 2 s after he leaves his foes' firing band for 1 s and comes back.</summary>
	static float HitsAfterTheHeroLeavesAndComesBack(float damage) {
		// Standing at z -370 takes the hero out of the foes' band for one second. Health is
		// sampled once he is back at z -410, so only the following 2 s count.
		var hero = GameObject.Find("maingameplayer").transform;
		hero.position = new Vector3(-10, 2, -370);
		Game.Then("wait 1");
		hero.position = new Vector3(-10, 2, -410);
		var health = gameUI1.playerHealth;
		Game.Then("wait 2");
		// Health lost divided by damage per hit gives the hit count; for example, 3.6 lost at 0.9
		// a hit is 4 hits.
		return (health - gameUI1.playerHealth) / damage;
	}

	/// <summary>
	/// Builds a scene object with the given name and tag plus an Animation, so a hit can play a
	/// clip on it.
	/// </summary>
	static GameObject Extra(string name, string tag) {
		var g = new GameObject(name) { tag = tag };
		g.AddComponent<Animation>();
		return g;
	}

	[Fact]
	public void ShotsKillEachKindOfTargetAndTheKillLabelRises() {
		Game.Play("jeep", "wait 0.1");
		// Each row pairs the target that the next shot kills with the death clip it must play; the
		// shots take the targets in this order.
		string[,] kinds = { { "Enemy1", "Daying_lying" }, { "GunEnemy", "Daying_on_back" }, { "GunEnemy1", "MG_Die_squat" }, { "firethru", "MG_Die_belly" } };
		for (int i = 0; i < 4; i++) {
			var o = Game.Then(Fire, "wait 2");
			Assert.Contains("maingameplayer sounds shot", o);
			Assert.True(GameObject.Find("maingameplayer").animation.IsPlaying("shoot"));
			Assert.Contains("created muzzleflash", o);
			Assert.Contains(kinds[i, 0] + " target plays clip " + kinds[i, 1], o);
			Assert.Contains("created blood", o);
			Assert.Contains("removed " + kinds[i, 0] + " target", o);
			// The kill label shows the running count after a leading space, rising from 1 to 4
			// over the loop.
			Assert.Contains("label \" " + (i + 1) + "\"", o);
		}
		var tower = Game.Then(Fire, "wait 2");
		Assert.Contains("created ragdoll", tower);
		Assert.Contains("removed TowerEnemy target", tower);
		Assert.Contains("label \" 5\"", tower);
		// Dropping health to 400 makes the refill visible when the next shot hits the health
		// target and restores it to 1000.
		gameUI1.playerHealth = 400;
		Game.Then(Fire);
		Assert.Equal(1000, gameUI1.playerHealth);
		Assert.Contains("removed health target", Game.Then("wait 2"));
		var barrel = Game.Then(Fire, "wait 2");
		Assert.Contains("created drumexplosion", barrel);
		for (int i = 1; i <= 6; i++) Assert.Contains("removed explosion enemy" + i, barrel);
		// Five earlier kills plus the six barrel victims give a label of 11.
		Assert.Contains("label \" 11\"", barrel);
	}

	[Fact]
	public void LeftControlFiresOnlyInTheEditor() {
		Assert.DoesNotContain("shoot", Game.Play("jeep", "wait 0.02", "hold LeftControl 0.1"));
		// Application.platform is static, so the editor setting lasts for the rest of the test;
		// the hold before it must not shoot.
		Application.platform = RuntimePlatform.WindowsEditor;
		Assert.Contains("Enemy1 target plays clip", Game.Then("hold LeftControl 0.02"));
	}

	[Fact]
	public void SniperViewSkipsTheMuzzleFlash() {
		Game.Play("jeep", "wait 0.02");
		SmoothLookAt.issnipper = true;
		// issnipper is static and outlives the test, so finally resets it even when the assertion
		// fails.
		try { Assert.DoesNotContain("muzzleflash", Game.Then(Fire)); } finally { SmoothLookAt.issnipper = false; }
	}

	[Fact]
	public void EachBarrelKillsOnlyItsNamedGroup() {
		Game.Play("jeep", "wait 0.02");
		Extra("explosion enemy1 set 4", "tag1");
		Extra("explosion enemy5 set 5", "tag1");
		Extra("explosion2 enemy4 set 4", "tag2");
		Extra("explosion enemy7", "tag1");
		// The first barrel, shot from z -372.5, must remove the level's own group, ending with
		// enemy6, and none of the added set 4 objects, leaving enemycount at 6.
		Aim("barrel", -372.5f);
		var o = Game.Then(Fire, "wait 1.6");
		Assert.Contains("removed explosion enemy6", o);
		Assert.DoesNotContain("set 4", o);
		Assert.Equal(6, gameplay.enemycount);
		// Oilcan1 then removes the two added tag1 objects with a set suffix, barrel2 removes the
		// tag2 one, and explosion enemy7 must still be found afterwards.
		Aim("oilcan1", -303);
		o = Game.Then(Fire, "wait 1.1");
		Assert.Contains("removed explosion enemy1 set 4", o);
		Assert.Contains("removed explosion enemy5 set 5", o);
		Aim("barrel2", -303);
		o = Game.Then(Fire, "wait 1.1");
		Assert.Contains("removed explosion2 enemy4 set 4", o);
		Assert.NotNull(GameObject.Find("explosion enemy7"));
	}

	[Fact]
	public void TreeAndMetalGiveTheirEffects() {
		Game.Play("jeep", "wait 0.02");
		Aim("tree", -303);
		Assert.Contains("created fire", Game.Then(Fire));
		Aim("metal", -303);
		var o = Game.Then(Fire, "wait 2.1");
		Assert.Contains("created sparks", o);
		Assert.Contains("maingameplayer sounds metalhit", o);
		Assert.Contains("removed sparks", o);
	}

	[Fact]
	public void HealthBarIsDrawnFromTheLiveHealth() {
		// The bar is 175 wide at full health and 78 at 500, while its height stays -20.
		Assert.Contains("texture healthbar (101, 94, 175, -20)", Game.Play("jeep", "wait 0.02"));
		gameUI1.playerHealth = 500;
		Assert.Contains("texture healthbar (101, 94, 78, -20)", Game.Then("wait 0.02"));
	}

	[Fact]
	public void EscapePausesAndResumes() {
		Game.Play("jeep", "wait 0.1");
		// Sound is switched on so that resuming can be checked to restore listener volume 1.
		PlayerPrefs.SetInt("sound", 1);
		var o = Game.Then("key Escape");
		foreach (var s in new[] { "hidden pausebutton", "shown pausescreen", "time scale 0" }) Assert.Contains(s, o);
		Assert.False(Game.Script<HeroAiming>("maingameplayer").enabled);
		var health = gameUI1.playerHealth;
		// While paused, two seconds must cost no health.
		o = Game.Then("wait 2");
		Assert.Equal(health, gameUI1.playerHealth);
		o = Game.Then("key Escape");
		foreach (var s in new[] { "shown pausebutton", "hidden pausescreen", "time scale 1", "listener volume 1" }) Assert.Contains(s, o);
		Assert.True(Game.Script<HeroAiming>("maingameplayer").enabled);
	}

	[Fact]
	public void DeathPlaysItsClipAndShowsGameOverTwoSecondsLater() {
		Game.Play("jeep", "wait 0.02");
		// Health below zero starts the death sequence. The game-over screen must not yet show at
		// 1.9 s, and must show after 2.1 s.
		gameUI1.playerHealth = -1;
		var o = Game.Then("wait 1.9");
		Assert.Contains("maingameplayer plays clip death", o);
		// The death sound must play exactly once, not on every frame the hero stays dead.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(o, "maingameplayer sounds playerdeath"));
		Assert.DoesNotContain("gameoverscreen", o);
		o = Game.Then("wait 0.2", "key Escape");
		Assert.Contains("shown gameoverscreen", o);
		Assert.Contains("time scale 0", o);
		Assert.DoesNotContain("pausescreen", o);
	}

	[Theory]
	[InlineData(true, "missionfailedscreen")]
	[InlineData(false, "missioncompletescreen")]
	public void EndScreensShowAndEscapeOpensNoPauseOverThem(bool failed, string screen) {
		Game.Play("jeep", "wait 0.02");
		// These flags are static on gameUI1 and are set directly, skipping the ride to the finish.
		if (failed) gameUI1.missionfail = true; else gameUI1.missioncomplete = true;
		var o = Game.Then("wait 0.02", "key Escape", "wait 0.1");
		Assert.Contains("shown " + screen, o);
		Assert.Contains("hidden pausebutton", o);
		Assert.DoesNotContain("pausescreen", o);
		Assert.False(Game.Script<HeroAiming>("maingameplayer").enabled);
	}

	[Theory]
	[InlineData(0, "gun_groundenemy", 0.5f)]
	[InlineData(1, "gun_groundenemy1", 0.9f)]
	public void GunEnemiesRunToTheirPointAndShootTheHero(int set, string script, float damage) {
		Game.Play("jeep");
		if (set == 1) {
			// Moving the jeep to the 180 marker brings soldier 2 into play, as RideTests also
			// checks.
			Game.JeepTo("jeep", 180);
			Game.Then("wait 0.02");
		}
		var soldier = "soldier " + (set + 1);
		Assert.Equal(script, GameObject.Find(soldier).GetComponent<MonoBehaviour>().GetType().Name);
		var o = Game.Then("wait 4");
		Assert.Contains(soldier + " plays clip run", o);
		Assert.Contains(soldier + " plays clip fire", o);
		Assert.InRange(Vector3.Distance(Game.At(soldier), Game.At(soldier + " point")), 0, 5);
		// Health lost over damage per hit must be a whole number of hits between 4 and 8; for
		// example, 2.5 lost at 0.5 is 5 hits.
		var hits = (1000 - gameUI1.playerHealth) / damage;
		Assert.InRange(hits, 4, 8);
		Assert.Equal(System.Math.Round(hits), hits, 2);
		Assert.InRange(HitsAfterTheHeroLeavesAndComesBack(damage), 3, 5);
		// Retagged as firethru, the soldier must die with MG_Die_belly, the same clip that kind
		// plays in the first test.
		GameObject.Find(soldier).tag = "firethru";
		Aim(soldier, -450);
		o = Game.Then(Fire);
		var health = gameUI1.playerHealth;
		o += Game.Then("wait 1");
		Assert.Contains(soldier + " plays clip MG_Die_belly", o);
		Assert.DoesNotContain(soldier + " plays clip fire", o);
		// A dead soldier must deal no damage in the following second.
		Assert.Equal(health, gameUI1.playerHealth);
	}

	[Fact]
	public void GunEnemyHoldsFireWhileItsPointIsOver45FromTheHero() {
		Game.Play("jeep");
		// The point is moved to (-16, 2, -460), over 45 from the hero, and the tower enemy is
		// switched off, so no foe should hit him.
		GameObject.Find("soldier 1 point").transform.position = new Vector3(-16, 2, -460);
		GameObject.Find("tower enemy").SetActive(false);
		var o = Game.Then("wait 3");
		Assert.Equal(1000, gameUI1.playerHealth);
		Assert.True(o.IndexOf("soldier 1 plays clip stand_belly") < o.IndexOf("soldier 1 plays clip idle"));
		Assert.DoesNotContain("soldier 1 plays clip fire", o);
	}

	[Fact]
	public void TowerEnemyClimbsItsTowerAndShoots() {
		Game.Play("jeep");
		GameObject.Find("soldier 1").SetActive(false);
		var o = Game.Then("wait 11");
		Assert.Contains("tower enemy plays clip climb", o);
		// After 11 s the tower enemy is partway up, between heights 11 and 14.5, and has not fired
		// yet.
		Assert.InRange(Game.At("tower enemy").y, 11, 14.5f);
		Assert.Equal(1000, gameUI1.playerHealth);
		o = Game.Then("wait 2");
		// Comparing the printed forms checks the final position at the precision Vector3 prints
		// it.
		Assert.Equal(new Vector3(-33.20292f, 19.27085f, -422.7543f).ToString(), Game.At("tower enemy").ToString());
		Assert.Contains("tower enemy plays clip fire", o);
		// Each tower shot costs 0.8, so the loss must come to one to four whole hits.
		var hits = (1000 - gameUI1.playerHealth) / 0.8f;
		Assert.InRange(hits, 1, 4);
		Assert.Equal(System.Math.Round(hits), hits, 2);
		Assert.InRange(HitsAfterTheHeroLeavesAndComesBack(0.8f), 3, 5);
	}

	[Fact]
	public void TowerEnemyIdlesWhileTheHeroIsOver35FromItsStairPoint() {
		Game.Play("jeep");
		GameObject.Find("soldier 1").SetActive(false);
		// At (-10, 2, -370) the hero is over 35 from the stair point, so the tower enemy must idle
		// for 14 s without firing.
		GameObject.Find("maingameplayer").transform.position = new Vector3(-10, 2, -370);
		var o = Game.Then("wait 14");
		Assert.Contains("tower enemy plays clip idle", o);
		Assert.DoesNotContain("tower enemy plays clip fire", o);
		Assert.Equal(1000, gameUI1.playerHealth);
	}
}
