/*
 * Builds the jeep level: the hero with his health UI and gun script, a line of tagged targets
 * ahead of his muzzle, the driving jeep with its track spawner and trigger markers, a second armed
 * jeep, and the enemies. The first jeep's script gets five empty set objects. Soldier then parents
 * one soldier under each set and places a separate point object, and Arm gives each enemy script
 * the shared clips, sounds and flash. Objects that later code finds by name, such as the targets
 * and the points, must exist before those lookups run.
 */
using UnityEngine;

public static partial class Levels {
	/// <summary>
	/// The ride and the fight. The jeep drives +z (its local back) through the enemy markers to the
	/// finish; the hero stands at (-10, 2, -410) with targets down his muzzle line, nearest first, and the
	/// enemy sets' soldiers and tower enemy firing at him.
	/// </summary>
	static void Jeep() {
		// One prefab, kept out of the scene, serves as the muzzle flash for the gun, both jeeps
		// and every enemy.
		var flash = Engine.Prefab("muzzleflash");
		var hero = Sphere(Obj("maingameplayer", -10, 2, -410, "player"), 2.5f);
		hero.AddComponent<Animation>();
		hero.AddComponent<AudioSource>();
		hero.AddComponent<HeroAiming>();
		// Child of the hero, 2 units further along +z, so the gun's cube and flash position sit
		// between him and the targets.
		var muzzle = Obj("muzzle point", -10, 3, -408, parent: hero);

		var ui = hero.AddComponent<gameUI1>();
		ui.guiSkin = Skin(1);
		ui.clockBG = Tex("healthframe");
		ui.clockFG = Tex("healthbar");
		ui.myplayer = hero.transform;
		ui.playerdeath = Clip("death");
		ui.playerdeathsound = Sound("playerdeath");
		ui.pausebtn = new GameObject("pausebutton");
		ui.gamepaused = new GameObject("pausescreen");
		ui.gameover = new GameObject("gameoverscreen");
		ui.gamefailed = new GameObject("missionfailedscreen");
		ui.gamecomplete = new GameObject("missioncompletescreen");

		var gun = hero.AddComponent<gameplay>();
		gun.myplayer = hero.transform;
		gun.cube = muzzle;
		gun.muzzelFlashPosition = muzzle;
		gun.muzzelFlash = flash;
		gun.guiSkin = ui.guiSkin;
		gun.attckbutton = Tex("firebutton");
		gun.rangerstex = Tex("killcounter");
		gun.playerattckanim = Clip("shoot");
		gun.LauncherRegdoll = Engine.Prefab("ragdoll");
		gun.fireeffctparticle = Engine.Prefab("fire");
		gun.metal = Engine.Prefab("sparks");
		gun.blood = Engine.Prefab("blood");
		gun.drumexplosion = Engine.Prefab("drumexplosion");
		gun.enemydeathanim = Clip("Daying_lying");
		gun.gunenemydeath = Clip("Daying_on_back");
		gun.gunenemydeath2 = Clip("MG_Die_squat");
		gun.gunenemydeath3 = Clip("MG_Die_belly");
		gun.playershotsound = Sound("shot");
		gun.metalsound = Sound("metalhit");
		gun.explosionsound = Sound("explosion");
		gun.enemyhitsound = Sound("enemyhit");
		string[] line = { "Enemy1", "GunEnemy", "GunEnemy1", "firethru", "TowerEnemy", "health", "explosion" };
		// Seven non-trigger spheres of radius 1 at x -10, y 3 and z = -400 + 5i, so Enemy1 is at
		// -400 and the barrel at -370. Each is tagged with its own entry; only the explosion entry
		// is named barrel instead of "... target".
		for (int i = 0; i < line.Length; i++) Sphere(Obj(line[i] == "explosion" ? "barrel" : line[i] + " target", -10, 3, -400 + 5 * i, line[i]), 1).AddComponent<Animation>();
		// These finds use the names the loop above just gave, so they must come after it.
		gun.enemy = GameObject.Find("Enemy1 target").transform;
		gun.enemy2 = GameObject.Find("GunEnemy target").transform;
		gun.enemy3 = GameObject.Find("firethru target").transform;
		// Six smaller tag1 spheres at x -6, z = -376 + 2i, running from -374 to -364.
		for (int i = 1; i <= 6; i++) Sphere(Obj("explosion enemy" + i, -6, 3, -376 + 2 * i, "tag1"), 0.5f).AddComponent<Animation>();
		Sphere(Obj("barrel2", 20, 1, -300, "explosion2"), 1);
		Sphere(Obj("oilcan1", 25, 1, -300, "oilcan1"), 1);
		Sphere(Obj("tree", 30, 1, -300, "tree"), 1);
		Sphere(Obj("metal", 35, 1, -300, "metal"), 1);

		var jeep = Sphere(Obj("jeep", -9.035055f, 2, 0), 2);
		// A 180 degree yaw turns the jeep's local forward to -z.
		jeep.transform.rotation = Quaternion.Euler(0, 180, 0);
		var ride = jeep.AddComponent<mainjeepmovement>();
		ride.COG = jeep.transform;
		ride.muzzelFlash = flash;
		ride.muzzelFlashPosition = jeep;
		ride.muzzleEffect = flash;
		ride.set1 = new GameObject("set1");
		ride.set2 = new GameObject("set2");
		ride.set3 = new GameObject("set3");
		ride.set4 = new GameObject("set4");
		ride.set5 = new GameObject("set5");
		var track = jeep.AddComponent<terraininstantiation>();
		track.player = jeep.transform;
		track.Track = Tracks();
		track.FirstTrack = Obj("track start", 5.138193f, 2.408457f, -3.7f, "track");
		track.TimeFinishLine = Sphere(Engine.Prefab("finish line", "TimeFinish"), 3, true);
		float[] markers = { 180, 480, 880, 1250, 1400 };
		for (int i = 0; i < markers.Length; i++) {
			// i = 0 to 3 give enemyactive2 to enemyactive5, and i = 4 gives finish.
			var tag = i < 4 ? "enemyactive" + (i + 2) : "finish";
			// Each marker is a trigger of radius 3 on the jeep's line, and the jeep's body has
			// radius 2, so a marker fires when the centres come within 5 units; for the first
			// marker that is the jeep at z 175.
			Sphere(Obj(tag + " marker", -9.035055f, 2, markers[i], tag), 3, true);
		}
		new GameObject("jeepcamera").AddComponent<SmoothLookAt>();

		// Starts 30 units behind the first jeep on the same line; its own five set objects get no
		// soldiers here.
		var second = Sphere(Obj("jeep2", -9.035055f, 2, -30), 2);
		second.transform.rotation = Quaternion.Euler(0, 180, 0);
		var drive = second.AddComponent<JeepMovement>();
		drive.COG = second.transform;
		drive.bullet = Engine.Prefab("bullet");
		drive.muzzelFlash = flash;
		drive.muzzelFlashPosition = second;
		drive.muzzleEffect = flash;
		drive.set1 = new GameObject("jeep2 set1");
		drive.set2 = new GameObject("jeep2 set2");
		drive.set3 = new GameObject("jeep2 set3");
		drive.set4 = new GameObject("jeep2 set4");
		drive.set5 = new GameObject("jeep2 set5");

		var sets = new[] { ride.set1, ride.set2, ride.set3, ride.set4, ride.set5 };
		for (int i = 0; i < 5; i++) {
			// Even i gives x -16, tag GunEnemy and gun_groundenemy; odd i gives x -4, tag
			// GunEnemy1 and gun_groundenemy1. For example, soldier 2 stands at (-4, 2, -455) with
			// its point at (-4, 2, -435).
			var x = i % 2 == 0 ? -16 : -4;
			var soldier = Soldier(i % 2 == 0 ? "GunEnemy" : "GunEnemy1", "soldier " + (i + 1), sets[i], new Vector3(x, 2, -455), new Vector3(x, 2, -435));
			// The cast gives both branches a common type, and as dynamic the result lets Arm and
			// the next line set fields by name on either script type.
			dynamic ai = i % 2 == 0 ? (MonoBehaviour) soldier.AddComponent<gun_groundenemy>() : soldier.AddComponent<gun_groundenemy1>();
			// The player field gets the soldier's own point, found by the name Soldier gave it,
			// not the hero.
			Arm(ai, soldier, flash, GameObject.Find("soldier " + (i + 1) + " point").transform);
			ai.stand_belly = Clip("stand_belly");
		}
		// The tower enemy joins set1 at ground level. Its point, about 19.27 units up, becomes the
		// climber's stairPoint, while Arm gives it the hero as player.
		var tower = Soldier("TowerEnemy", "tower enemy", ride.set1, new Vector3(-33.20292f, 0, -424), new Vector3(-33.20292f, 19.27085f, -422.7543f));
		var climber = tower.AddComponent<Towerenmies>();
		Arm(climber, tower, flash, hero.transform);
		climber.climbAnim = Clip("climb");
		climber.stairPoint = GameObject.Find("tower enemy point").transform;
	}

	/// <summary>An enemy with its body, sound, clips holder and collider, and its point beside it.</summary>
	static GameObject Soldier(string tag, string name, GameObject set, Vector3 at, Vector3 point) {
		// Parented under the set, so removing the set also removes the soldier; the point made
		// below stays at the root.
		var g = Sphere(Obj(name, at.x, at.y, at.z, tag, set), 1);
		g.AddComponent<Rigidbody>();
		g.AddComponent<Animation>();
		g.AddComponent<AudioSource>();
		Obj(name + " point", point.x, point.y, point.z);
		return g;
	}

	/// <summary>
	/// The assignments bind at run time, so a script type lacking any of these fields throws a
	/// binder exception while the level is being built.
	/// </summary>
	static void Arm(dynamic ai, GameObject body, GameObject flash, Transform player) {
		ai.player = player;
		ai.model = body.transform;
		ai.muzzelFlash = flash;
		ai.muzzelFlashPosition = body;
		ai.moveAnim = Clip("run");
		ai.attackAnim = Clip("fire");
		ai.dieAnim = Clip("die");
		ai.idleAnim = Clip("idle");
		ai.enemyFootStep = Sound("footstep");
		ai.enemyAttack1 = Sound("enemyshot1");
		ai.enemyAttack2 = Sound("enemyshot2");
	}
}
