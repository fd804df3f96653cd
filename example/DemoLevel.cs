/*
 * Builds the demo scene from named placeholder objects made with the Obj, Sphere, Clip and Skin
 * helpers. The intro script gets a GUITexture and a player jeep. The cutscene gets the hero, two
 * cameras tagged MainCamera and three idle clips. Around them sit the landrover with its stop
 * trigger, a zoom camera, a police van with three child lights, moving props, and a terrain
 * holding four track prefabs.
 */
using UnityEngine;

public static partial class Levels {
	/// <summary>The intro and cutscene: story text and continue button, two cameras, the landrover, props.</summary>
	static void Demo() {
		var title = new GameObject("title");
		var intro = new GameObject("gameplaystart").AddComponent<gameplaystart>();
		intro.oneText = title.AddComponent<GUITexture>();
		intro.guiSkin = Skin(10);
		intro.prevjeep = new GameObject("prevjeep");
		intro.player = Obj("player jeep", 0, 0, 20);

		var hero = Obj("ActionHero", 2, 0, 5);
		hero.AddComponent<Animation>();
		// Added disabled, so the engine's Step skips its Start and Update until it is enabled.
		hero.AddComponent<playerAIStart>().enabled = false;
		var cut = new GameObject("cutscene").AddComponent<cutscene>();
		cut.mainplayer = hero.transform;
		cut.camera1 = Obj("Camera1", 0, 5, -10, "MainCamera");
		cut.camera2 = Obj("Camera2", 10, 5, -10, "MainCamera");
		cut.camera1.AddComponent<Camera>();
		cut.camera2.AddComponent<Camera>();
		cut.playeridle1 = Clip("idle1");
		cut.playeridle2 = Clip("idle2");
		cut.playeridle3 = Clip("idle3");

		var rover = Sphere(Obj("landrover_01_vehdemo", 0, 0, 0), 2);
		rover.AddComponent<cameramovement>().jeep = rover;
		// The stop trigger (radius 1) and the rover's body (radius 2) report OnTriggerEnter once
		// their centres are within 3 units; for example, the rover at z -27.5 is 2.5 from the
		// marker.
		Sphere(Obj("stop marker", 0, 0, -30, "stop"), 1, true);

		var zoom = new GameObject("ZoomCamera");
		zoom.AddComponent<camerazooming>().cameraobj = zoom;

		var van = Obj("policevan", 15, 0, 0);
		var lites = van.AddComponent<policevanlites>();
		lites.redlites1 = Obj("redlite1", 15, 2, 0, parent: van);
		lites.redlites2 = Obj("redlite2", 15, 2, 1, parent: van);
		lites.redlites3 = Obj("redlite3", 15, 2, 2, parent: van);

		Obj("car", -15, 0, 0).AddComponent<carMovement>();
		Obj("jeep prop", -20, 0, 0).AddComponent<jeepmovement>();
		var plane = Obj("plane", 0, 50, 0);
		plane.AddComponent<Translate>().speed = 0.05f;
		plane.AddComponent<planetrigger>();
		new GameObject("terrain").AddComponent<terraininstantiation1>().Track = Tracks();
		Obj("cube", 5, 0, 5).AddComponent<button_press>();
	}
}
