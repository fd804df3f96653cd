using System.Linq;
using UnityEngine;

/// <summary>
/// The levels, built in code as the engine would load them from scene files: the objects, names, tags
/// and inspector values that the scripts look up. Art is a blank placeholder that carries just a name.
/// </summary>
public static partial class Levels {
	public static void Register() {
		Engine.Levels["menu"] = Menu;
		Engine.Levels["demo"] = Demo;
		Engine.Levels["jeep"] = Jeep;
	}

	static void Menu() {
		var holder = new GameObject("menu");
		var music = holder.AddComponent<AudioSource>();
		music.clip = new AudioClip { name = "menumusic" };
		var m = holder.AddComponent<menu>();
		m.menubuttons = new GameObject("menubuttons");
		m.quittexdialgue = new GameObject("quittexdialgue");
		m.musicon = new GameObject("musicon");
		m.musicoff = new GameObject("musicoff");
		m.help = Tex("help");
		m.blackimage = Tex("blackimage");
		m.helpbackbutton = Tex("helpbackbutton");
		m.mySkin = Skin(1);
		music.Play();
	}

	static GameObject Obj(string name, float x, float y, float z, string tag = "Untagged", GameObject parent = null) {
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	static GameObject Sphere(GameObject g, float radius, bool trigger = false) {
		var c = g.AddComponent<SphereCollider>();
		c.radius = radius;
		c.isTrigger = trigger;
		return g;
	}

	static Texture Tex(string name) { return new Texture { name = name }; }
	static AnimationClip Clip(string name) { return new AnimationClip { name = name }; }
	static AudioClip Sound(string name) { return new AudioClip { name = name }; }
	static GUISkin Skin(int styles) { return new GUISkin { name = "skin", customStyles = Enumerable.Range(0, styles).Select(i => new GUIStyle()).ToArray() }; }
	static GameObject[] Tracks() { return Enumerable.Range(1, 4).Select(i => Engine.Prefab("track" + i, "track")).ToArray(); }
}
