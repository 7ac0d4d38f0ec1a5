// Stand-in for the Unity engine: a plain scene of GameObjects that runs the game's scripts.
// No physics and no rendering: the host says what touched what, and plays frames with Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> scene = new List<GameObject>();
		static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		public static void Reset () {
			scene.Clear();
			routines.Clear();
			started.Clear();
			Time.time = 0;
			Application.hasQuit = false;
		}

		// Plays one frame of the given length; once Application.Quit was called the game has ended.
		public static void Frame (float deltaTime) {
			if (Application.hasQuit)
				return;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var behaviours = scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			var fresh = behaviours.Where(started.Add).ToList();
			// Awake and Start both wait for the first frame the object is active in, while Unity
			// calls Awake as soon as an active object is created.
			foreach (var b in fresh) b.Call("Awake");
			foreach (var b in fresh) b.Call("Start");
			// FixedUpdate runs once a frame here; Unity runs it on its own fixed time step, zero
			// or more times a frame.
			foreach (var b in behaviours) b.Call("FixedUpdate");
			foreach (var b in behaviours) b.Call("Update");
			foreach (var r in routines.Where(r => r.at <= Time.time).ToList()) {
				routines.Remove(r);
				if (r.owner.gameObject.activeInHierarchy)
					Step(r.owner, r.routine);
			}
		}

		internal static void Step (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext())
				routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}

	public class Object {
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			// The copy is always active and keeps the source's name, unlike Unity, which copies
			// the active state and adds (Clone) to the name.
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.components.AddRange(source.components.Select(c => c.Clone(copy)));
			return copy;
		}

		public static void Destroy (Object obj) {
			// Removed at once; Unity destroys the object only after the current frame's updates.
			Engine.scene.Remove((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public Transform transform = new Transform();
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && Engine.scene.Contains(this);
		internal List<Component> components = new List<Component>();

		public GameObject (string name, params Type[] components) {
			this.name = name;
			Engine.scene.Add(this);
			foreach (var type in components) {
				var component = (Component)Activator.CreateInstance(type);
				component.gameObject = this;
				this.components.Add(component);
			}
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				b.Call(methodName, value);
		}

		public static GameObject Find (string name) {
			return Engine.scene.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public static GameObject FindWithTag (string tag) {
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			// An undefined tag gives an empty array here, unlike Unity, which throws.
			return Engine.scene.Where(o => o.activeSelf && o.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}

		internal Component Clone (GameObject owner) {
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine (IEnumerator routine) {
			Engine.Step(this, routine);
		}

		public void Invoke (string methodName, float time) {
			StartCoroutine(Delay(methodName, time));
		}

		IEnumerator Delay (string methodName, float time) {
			yield return new WaitForSeconds(time);
			Call(methodName);
		}

		// Unity's messages reach private methods too, and only on active objects in the scene.
		internal void Call (string methodName, object value = null) {
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && gameObject.activeInHierarchy)
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion();

		public static Quaternion Euler (Vector3 euler) {
			return new Quaternion { eulerAngles = euler };
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		// max is left out
		public static int Range (int min, int max) {
			return random.Next(min, max);
		}

		// both ends are in
		public static float Range (float min, float max) {
			return (float)(min + (max - min) * (random.Next(int.MaxValue) / (double)(int.MaxValue - 1)));
		}
	}

	public class Camera : Component {
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public enum PlayMode { StopAll }

	public class Animation : Component {
		string playing;

		public void CrossFade (string animation, float fadeLength, PlayMode mode) {
			playing = animation;
		}

		public bool IsPlaying (string name) {
			return playing == name;
		}
	}

	public class GUIText : Component {
		public string text;
	}

	public static class Application {
		public static bool hasQuit { get; internal set; }

		public static void Quit () {
			hasQuit = true;
		}
	}

	public static class Time {
		public static float deltaTime, time;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
