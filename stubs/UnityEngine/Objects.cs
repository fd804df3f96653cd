// Stand-in for the Unity engine: objects, components, sound, animation and physics bodies.
// Written from the calls the game's scripts make; positions are world positions (a parent only
// decides whether its children are active).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static Object Instantiate(Object original) {
			// Only a GameObject is accepted here. Unity also clones from a Component, but this
			// cast throws for one.
			var t = ((GameObject) original).transform;
			return Instantiate(original, t.position, t.rotation);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var source = original as GameObject ?? ((Component) original).gameObject;
			// The copy keeps the source's name, whereas Unity adds a "(Clone)" suffix to a clone's
			// name.
			var copy = new GameObject(source.name) { tag = source.tag };
			// Only the source's own components are copied, not its child objects, which Unity
			// clones along with it.
			foreach (var c in source.components) if (!(c is Transform)) copy.components.Add(c.CloneFor(copy));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.lastPosition = position;
			Engine.Say("created " + copy.name + " at " + position);
			// Returns the new GameObject even when a component was passed in, whereas Unity
			// returns the copy's matching component.
			return copy;
		}
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (obj) Engine.destroys.Add(new Engine.Timed { target = obj, due = Engine.gameTime + t }); }
		public override string ToString() { return name; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool active = true;
		internal bool inScene;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		/// <summary>A new object joins the current level, or is kept out of it as a prefab while the example builds one.</summary>
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			inScene = !Engine.makingPrefab;
			if (inScene) Engine.scene.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && inScene && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) {
			if (value == active) return;
			active = value;
			if (inScene && !Engine.building) Engine.Say((value ? "shown " : "hidden ") + name);
		}
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		/// <summary>
		/// An unknown tag gives an empty array here, whereas Unity throws for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		internal virtual Component CloneFor(GameObject owner) {
			var c = (Component) MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
		internal Vector3 lastPosition;
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 TransformDirection(float x, float y, float z) { return TransformDirection(new Vector3(x, y, z)); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public static void print(object message) { Debug.Log(message); }
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.invokes.Add(new Engine.Timed { target = this, method = methodName, due = Engine.gameTime + time, repeat = repeatRate });
		}
		public bool IsInvoking(string methodName) { return Engine.invokes.Any(i => i.target == this && i.method == methodName); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
		public Coroutine StartCoroutine(System.Collections.IEnumerator routine) {
			var c = new Engine.Timed { target = this, routine = routine };
			Engine.Resume(c);
			return new Coroutine();
		}
		public void StopAllCoroutines() { Engine.routines.RemoveAll(r => r.target == this); }
	}

	public class Coroutine { }

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Texture : Object { }
	public class AnimationClip : Object { }
	public class AudioClip : Object { }

	public class GUITexture : Behaviour {
		public Color color = Color.white;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public static Camera main {
			get { return Engine.scene.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		bool muted;
		public bool mute {
			get { return muted; }
			set { if (value != muted) Engine.Say(name + (value ? " muted" : " unmuted")); muted = value; }
		}
		public void Play() { Engine.Say(name + " plays " + clip); }
		public void Stop() { Engine.Say(name + " stops " + clip); }
		/// <summary>
		/// volumeScale is ignored here, whereas Unity scales the one-shot's volume by it.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { Engine.Say(name + " sounds " + clip); }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public enum WrapMode { Default, Once, Loop }
	public enum PlayMode { StopSameLayer, StopAll }

	public class AnimationState {
		public string name;
		public int layer;
		public float speed = 1;
		public WrapMode wrapMode;
		internal bool playing;
	}

	/// <summary>Clips by name; a clip plays from Play until it is stopped or another clip stops it.</summary>
	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string clip] {
			get {
				AnimationState s;
				if (!states.TryGetValue(clip, out s)) states[clip] = s = new AnimationState { name = clip };
				return s;
			}
		}
		public void Play(string clip) { Play(clip, PlayMode.StopSameLayer); }
		public void Play(string clip, PlayMode mode) {
			var state = this[clip];
			foreach (var s in states.Values) if (s != state && (mode == PlayMode.StopAll || s.layer == state.layer)) s.playing = false;
			if (!state.playing) Engine.Say(name + " plays clip " + clip);
			state.playing = true;
		}
		/// <summary>
		/// fadeLength is ignored and the clip switches at once, whereas Unity blends over
		/// fadeLength seconds.
		/// </summary>
		public void CrossFade(string clip, float fadeLength, PlayMode mode) { Play(clip, mode); }
		public void Stop(string clip) { this[clip].playing = false; }
		public bool IsPlaying(string clip) { AnimationState s; return states.TryGetValue(clip, out s) && s.playing; }
		internal IEnumerable<string> Playing { get { return states.Values.Where(s => s.playing).Select(s => s.name); } }
		internal override Component CloneFor(GameObject owner) {
			var a = (Animation) base.CloneFor(owner);
			a.states = states.ToDictionary(p => p.Key, p => new AnimationState { name = p.Key, layer = p.Value.layer, speed = p.Value.speed, wrapMode = p.Value.wrapMode, playing = p.Value.playing });
			return a;
		}
	}

	[Flags]
	public enum RigidbodyConstraints {
		None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezePositionZ = 4,
		FreezeRotationX = 8, FreezeRotationY = 16, FreezeRotationZ = 32, FreezeAll = 63
	}

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		/// <summary>
		/// Sets the position at once, whereas Unity moves the body during the next physics step.
		/// </summary>
		public void MovePosition(Vector3 position) { transform.position = position; }
	}

	public class Collider : Behaviour {
		public bool isTrigger;
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}
}
