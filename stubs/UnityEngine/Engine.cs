// Stand-in for the Unity engine: the frame loop (Start, Update, Invoke, coroutines, triggers, OnGUI,
// destroys, level loads), input, the GUI record, and the platform. Engine is the host's side: the example
// registers its level builders, feeds input and steps frames; what a player would see or hear goes to Lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>
		/// Every step advances the clock by exactly 0.02 seconds times the time scale, whereas
		/// Unity's frame time follows the real frame rate.
		/// </summary>
		public const float FrameTime = 0.02f;
		public static readonly List<string> Lines = new List<string>();
		public static readonly Dictionary<string, Action> Levels = new Dictionary<string, Action>();
		public static int frame;
		public static bool quit;
		public static string level;
		internal static double gameTime;
		internal static bool building, makingPrefab;
		internal static string pendingLevel;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Timed> invokes = new List<Timed>(), routines = new List<Timed>(), destroys = new List<Timed>();
		internal static List<string> gui = new List<string>();
		internal static Vector2? click;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<string, int> holds = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
		static Vector2? tap;
		static string lastGui;
		static float lastVolume, lastScale;

		internal class Timed {
			public Object target;
			public string method;
			public double due;
			public float repeat;
			public IEnumerator routine;
			public int frame;
		}

		public static float Clock { get { return frame * FrameTime; } }
		public static void Say(string line) { Lines.Add(line); }

		/// <summary>A fresh run: no level, saved settings read back from PlayerPrefs.path (or empty), clocks at zero.</summary>
		public static void Reset() {
			scene.Clear(); invokes.Clear(); routines.Clear(); destroys.Clear(); touching.Clear(); holds.Clear(); Lines.Clear(); Input.down.Clear();
			PlayerPrefs.Load();
			frame = 0; gameTime = 0; quit = false; tap = null; lastGui = null; level = null; pendingLevel = null;
			Time.timeScale = lastScale = 1;
			AudioListener.volume = 1;
			lastVolume = float.NaN;
		}

		public static void LoadLevel(string name) {
			scene.Clear(); invokes.Clear(); routines.Clear(); destroys.Clear(); touching.Clear();
			pendingLevel = null;
			level = name;
			building = true;
			try { Levels[name](); } finally { building = false; }
			Say("level " + name + " loaded");
		}

		/// <summary>A placeholder kept out of the level, for Instantiate to copy.</summary>
		public static GameObject Prefab(string name, string tag = "Untagged") {
			makingPrefab = true;
			try { return new GameObject(name) { tag = tag }; } finally { makingPrefab = false; }
		}

		/// <summary>The key goes down on the next frame and is held for the given frames.</summary>
		public static void Hold(string key, int frames) { holds[key] = Math.Max(frames, 1); Input.down.Add(key); }
		/// <summary>A touch at a screen point (origin bottom left) on the next frame, and a GUI click there.</summary>
		public static void Tap(float x, float y) { tap = new Vector2(x, y); }

		public static void Step() {
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			gameTime += Time.deltaTime;
			foreach (var g in scene) g.transform.lastPosition = g.transform.position;
			Input.held = new HashSet<string>(holds.Keys, StringComparer.OrdinalIgnoreCase);
			Input.touches = tap.HasValue ? new[] { new Touch { position = tap.Value, phase = TouchPhase.Began } } : new Touch[0];
			click = tap.HasValue ? new Vector2(tap.Value.x, Screen.height - tap.Value.y) : (Vector2?) null;
			tap = null;
			foreach (var b in Components<MonoBehaviour>()) if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
			foreach (var b in Components<MonoBehaviour>()) if (b.started && Runs(b)) Call(b, "Update");
			foreach (var i in invokes.Where(Due).ToList()) {
				var b = (MonoBehaviour) i.target;
				if (!invokes.Contains(i) || !b.gameObject.activeInHierarchy) continue;
				if (i.repeat < 0) invokes.Remove(i); else i.due += i.repeat;
				Call(b, i.method);
			}
			foreach (var r in routines.Where(Due).ToList()) {
				if (!routines.Contains(r) || !((MonoBehaviour) r.target).gameObject.activeInHierarchy) continue;
				routines.Remove(r);
				Resume(r);
			}
			CheckTriggers();
			gui.Clear();
			foreach (var t in Components<GUITexture>()) gui.Add("guitexture " + t.name + " alpha " + t.color.a.ToString("0.0"));
			foreach (var b in Components<MonoBehaviour>()) if (b.started && Runs(b)) Call(b, "OnGUI");
			foreach (var d in destroys.Where(Due).ToList()) { destroys.Remove(d); Remove(d.target); }
			var shown = string.Join("; ", gui);
			if (shown != lastGui) Say("GUI: " + (shown == "" ? "(nothing)" : shown));
			lastGui = shown;
			if (AudioListener.volume != lastVolume) Say("listener volume " + AudioListener.volume);
			if (Time.timeScale != lastScale) Say("time scale " + Time.timeScale);
			lastVolume = AudioListener.volume;
			lastScale = Time.timeScale;
			foreach (var k in holds.Keys.ToList()) if (--holds[k] <= 0) holds.Remove(k);
			Input.down.Clear();
			if (pendingLevel != null) LoadLevel(pendingLevel);
		}

		static bool Due(Timed t) { return t.due <= gameTime + 1e-6 && t.frame < frame; }
		static bool Runs(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }
		internal static IEnumerable<T> Components<T>() where T : Component {
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
		}
		internal static IEnumerable<SphereCollider> Colliders() { return Components<SphereCollider>().Where(c => c.enabled); }

		internal static void Resume(Timed r) {
			if (!r.routine.MoveNext()) return;
			var wait = r.routine.Current as WaitForSeconds;
			r.due = gameTime + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
			routines.Add(r);
		}

		/// <summary>Each pair that starts to overlap, one of them a trigger, tells the scripts of both.</summary>
		static void CheckTriggers() {
			var cs = Colliders().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cs.Count; i++) for (int j = i + 1; j < cs.Count; j++) {
				SphereCollider a = cs[i], b = cs[j];
				// Only enabled sphere colliders are tested, by centre distance against the summed
				// radii, and no Rigidbody is required. Unity sends trigger messages only when one
				// side has a Rigidbody. Here there is also no OnTriggerStay or OnTriggerExit.
				if (!(a.isTrigger || b.isTrigger) || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
				now.Add((a, b));
				if (touching.Contains((a, b))) continue;
				foreach (var s in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, "OnTriggerEnter", b);
				foreach (var s in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, "OnTriggerEnter", a);
			}
			touching = now;
		}

		static void Remove(Object target) {
			var g = target as GameObject;
			if (g == null) {
				var c = (Component) target;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			if (!g) return;
			foreach (var o in scene.Where(o => o == g || IsBelow(o, g)).ToList()) {
				o.destroyed = true;
				foreach (var c in o.components) c.destroyed = true;
			}
			scene.RemoveAll(o => o.destroyed);
			Say("removed " + g.name);
		}
		static bool IsBelow(GameObject o, GameObject g) {
			for (var p = o.transform.parent; p != null; p = p.parent) if (p.gameObject == g) return true;
			return false;
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		/// <summary>Calls a script's method by name, public or not; a script error is logged and the frame goes on, as in the engine.</summary>
		static void Call(MonoBehaviour b, string name, params object[] args) {
			MethodInfo m;
			var key = (b.GetType(), name);
			if (!methods.TryGetValue(key, out m)) methods[key] = m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
			if (m == null || !b) return;
			try { m.Invoke(b, args); } catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
		}

		/// <summary>A UI button's click: the public method of that name on an active script of the level.</summary>
		public static bool Press(string method) {
			foreach (var b in Components<MonoBehaviour>()) {
				var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
				if (m == null) continue;
				m.Invoke(b, null);
				return true;
			}
			return false;
		}

		/// <summary>The named object's place, turn, speed, active state, playing clips and scripts.</summary>
		public static string Show(string name) {
			var g = scene.FirstOrDefault(o => o.name == name);
			if (g == null) return name + ": no such object";
			var t = g.transform;
			var anim = g.animation;
			var cam = g.GetComponent<Camera>();
			return name + ": at " + t.position + ", turned " + t.eulerAngles + ", moving " + (Vector3.Distance(t.position, t.lastPosition) / FrameTime).ToString("0.0") + "/s, "
				+ (g.activeInHierarchy ? "active" : g.activeSelf ? "inactive (parent hidden)" : "inactive")
				+ (anim == null ? "" : ", clips [" + string.Join(", ", anim.Playing) + "]")
				+ (cam == null ? "" : ", field of view " + cam.fieldOfView.ToString("0.0"))
				+ ", scripts [" + string.Join(", ", g.components.OfType<MonoBehaviour>().Select(s => s.GetType().Name + (s.enabled ? " on" : " off"))) + "]";
		}
	}

	public static class Time {
		public static float deltaTime = Engine.FrameTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape, LeftControl }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		internal static HashSet<string> down = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		internal static HashSet<string> held = new HashSet<string>();
		public static Touch[] touches = new Touch[0];
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
		public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
		public static bool GetKey(string name) { return held.Contains(name); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	/// <summary>Records what is drawn each frame; a button is clicked by the frame's tap, the first that holds it.</summary>
	public static class GUI {
		public static GUISkin skin;
		public static void DrawTexture(Rect position, Texture image) { Engine.gui.Add("texture " + image + " " + position); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
		public static void Label(Rect position, string text, GUIStyle style) { Engine.gui.Add("label \"" + (text ?? "").Replace("\n", "\\n") + "\" " + position); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Clicked("button \"" + text + "\" " + position, position); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Clicked("button " + image + " " + position, position); }
		static bool Clicked(string item, Rect position) {
			Engine.gui.Add(item);
			if (!Engine.click.HasValue || !position.Contains(Engine.click.Value)) return false;
			Engine.click = null;
			return true;
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1280 by 720, unlike Unity, where the size follows the real screen or window.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	/// <summary>Saved settings, in memory, and in the file at path when one is set.</summary>
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) { int v; return values.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		/// <summary>The file Save writes and a fresh run reads back; unset keeps the settings in memory only.</summary>
		public static string path;
		public static void Save() { if (path != null) File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value)); }
		internal static void Load() {
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path)) {
				int i = line.LastIndexOf('=');
				values[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
			}
		}
	}

	public enum RuntimePlatform { Android, WindowsEditor }

	public static class Application {
		/// <summary>
		/// Starts as Android until set, unlike Unity, which reports the platform it runs on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		/// <summary>The level changes at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		/// <summary>
		/// Only sets the flag the host loop checks and records a line; in a built player, Unity
		/// closes the application.
		/// </summary>
		public static void Quit() { Engine.quit = true; Engine.Say("quit"); }
	}

	public enum AndroidActivityIndicatorStyle { DontShow, Large, InversedLarge, Small, InversedSmall }

	public static class Handheld {
		static AndroidActivityIndicatorStyle style;
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value) { style = value; }
		/// <summary>
		/// Only records a line; no indicator is shown.
		/// </summary>
		public static void StartActivityIndicator() { Engine.Say("activity indicator on (" + style + ")"); }
	}

	public static class Debug {
		/// <summary>
		/// Writes to standard error, where Unity sends the message to its console and log.
		/// </summary>
		public static void Log(object message) { Console.Error.WriteLine(message); }
		/// <summary>
		/// Empty bodies here draw nothing, unlike Unity, which draws these lines in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
