// Stand-in for the Unity engine: only the members that the game's scripts and the host call,
// each doing the work that the scripts rely on. There is no renderer, window or sound device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Copies a game object with its children and components. Fields that point into the original's
		/// hierarchy point at the copy's own objects, lists are copied, and the copy is an active root, awake at once.
		/// </summary>
		public static Object Instantiate (Object original) {
			var copies = new Dictionary<object, object> ();
			GameObject copy = Copy ((GameObject) original, copies);
			// The scripts' own fields, declared below MonoBehaviour; a transform's state is copied in Copy.
			foreach (var pair in copies)
				if (pair.Key is MonoBehaviour)
					for (Type t = pair.Key.GetType (); t != typeof (MonoBehaviour); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue (pair.Value, CopyValue (f.GetValue (pair.Key), copies));
			foreach (object c in copies.Values)
				if (c is MonoBehaviour b)
					b.Send ("Awake");
			return copy;
		}

		static GameObject Copy (GameObject original, Dictionary<object, object> copies) {
			var copy = new GameObject (original.name);
			copy.SetActive (original.activeSelf);
			copies [original] = copy;
			foreach (Component c in original.components)
				copies [c] = copy.Add (c.GetType ());
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			foreach (Transform child in original.transform.children)
				Copy (child.gameObject, copies).transform.Attach (copy.transform);
			return copy;
		}

		static object CopyValue (object value, Dictionary<object, object> copies) {
			if (value is IList list) {
				var copy = (IList) Activator.CreateInstance (value.GetType ());
				foreach (object item in list)
					copy.Add (CopyValue (item, copies));
				return copy;
			}
			return value != null && copies.TryGetValue (value, out object mapped) ? mapped : value;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>
		/// Calls the message on the most derived class that declares it, private or not.
		/// </summary>
		internal void Send (string message) {
			for (Type t = GetType (); t != typeof (MonoBehaviour); t = t.BaseType) {
				MethodInfo m = t.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) {
					m.Invoke (this, null);
					return;
				}
			}
		}
	}

	public class GameObject : Object {
		/// <summary>
		/// Every object of the loaded scene, in the order they were made.
		/// </summary>
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject (string name) {
			this.name = name;
			Add (typeof (Transform));
			scene.Add (this);
		}

		public T AddComponent<T> () where T : Component {
			T c = (T) Add (typeof (T));
			if (c is MonoBehaviour b && activeInHierarchy)
				b.Send ("Awake");
			return c;
		}

		internal Component Add (Type type) {
			var c = (Component) Activator.CreateInstance (type);
			c.gameObject = this;
			if (c is Transform t) {
				// A RectTransform takes the place of the plain Transform.
				components.Remove (transform);
				transform = t;
			}
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default (T);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		public Transform parent { get; private set; }
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// The world position: the parent's position plus the local one.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		/// <summary>
		/// Moves the transform under a new parent, keeping its world position.
		/// </summary>
		public void SetParent (Transform p) {
			Vector3 world = position;
			Attach (p);
			position = world;
		}

		internal void Attach (Transform p) {
			if (parent != null)
				parent.children.Remove (this);
			parent = p;
			p.children.Add (this);
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition {
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static bool operator == (Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 v && v == this; }
		public override int GetHashCode () { return (x, y, z).GetHashCode (); }

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float) Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		/// <summary>
		/// Steps from current toward target by at most maxDistanceDelta, never past the target.
		/// </summary>
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance (current, target);
			if (distance <= maxDistanceDelta)
				return target;
			Vector3 d = target - current;
			float k = maxDistanceDelta / distance;
			return new Vector3 (current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
		}
	}

	public static class Mathf {
		public static int FloorToInt (float f) { return (int) Math.Floor (f); }
		public static float Abs (float f) { return Math.Abs (f); }
	}

	public static class Time {
		/// <summary>
		/// The length of the frame being run, in seconds.
		/// </summary>
		public static float deltaTime { get; private set; }

		/// <summary>
		/// Stands in for the engine's player: runs one frame of the given length over the loaded scene.
		/// Start goes once to each behaviour before its first Update; inactive objects get nothing.
		/// </summary>
		public static void RunFrame (float length) {
			deltaTime = length;
			foreach (MonoBehaviour b in Playing ())
				if (!b.started) {
					b.started = true;
					b.Send ("Start");
				}
			foreach (MonoBehaviour b in Playing ())
				if (b.started)
					b.Send ("Update");
		}

		static IEnumerable<MonoBehaviour> Playing () {
			foreach (GameObject o in GameObject.scene.ToArray ())
				foreach (Component c in o.components.ToArray ())
					// Checked as each one comes up: a scene loaded in this frame ends the old one.
					if (c is MonoBehaviour b && GameObject.scene.Contains (o) && o.activeInHierarchy)
						yield return b;
		}
	}

	public static class Application {
		/// <summary>
		/// Stands in for the engine's player: builds the scene of the given name.
		/// </summary>
		public static Action<string> SceneBuilder;

		/// <summary>
		/// Ends the loaded scene, whose objects stop, and builds the named one.
		/// </summary>
		public static void LoadLevel (string name) {
			GameObject.scene.Clear ();
			SceneBuilder (name);
		}

		/// <summary>
		/// There is no browser here: the address is printed.
		/// </summary>
		public static void OpenURL (string url) {
			Console.WriteLine (url);
		}
	}

	public static class Screen {
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool fullScreen { get; private set; }

		public static void SetResolution (int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public class CanvasGroup : Behaviour {
		public float alpha = 1;
	}

	public class AudioSource : Behaviour {
		/// <summary>
		/// Turns true on Play; no sound is heard here.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : UnityEngine.Behaviour {
		public string text;
	}
}
