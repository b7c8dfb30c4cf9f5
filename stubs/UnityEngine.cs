// A plain stand-in for the Unity engine's API, which no registry serves: only the members that src/
// and the host in play/ call, with no rendering, physics, scene files or art.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 right = new Vector3(1f, 0f, 0f);
		public static Vector3 down = new Vector3(0f, -1f, 0f);

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}
		public float this[int i] {
			get { return i == 0 ? x : i == 1 ? y : z; }
		}
		public static Vector3 operator * (Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }
		public static Vector3 operator * (float f, Vector3 v) { return v * f; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
	}

	public class Material {
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Renderer {
		public Material material = new Material();
	}

	public class GameObject {
		public string name;
		public Transform transform;
		public Renderer renderer = new Renderer();
		public List<Component> components = new List<Component>();
		public bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}
		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		/// <summary>
		/// Only sets the flag: the host goes on running an inactive object's scripts, unlike Unity,
		/// which stops them.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform {
			get { return gameObject.transform; }
		}
		public T GetComponent<T> () where T : Component {
			return gameObject.components.OfType<T>().FirstOrDefault();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Collider2D : Component {
	}

	public class Animator : Component {
		// Keeps the parameters set, where the tests can read them.
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool (string name, bool value) { parameters[name] = value; }
		public void SetInteger (string name, int value) { parameters[name] = value; }
		public bool GetBool (string name) { return (bool)parameters[name]; }
	}

	public class Transform : Component, IEnumerable {
		public Vector3 position, localEulerAngles;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public List<Transform> children = new List<Transform>();

		public void Translate (Vector3 by) {
			position = position + by;
		}
		public void Translate (float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}
		/// <summary>
		/// Matches a direct child's name only, unlike Unity, which also takes a slash-separated
		/// path.
		/// </summary>
		public Transform Find (string name) {
			return children.Find(child => child.gameObject.name == name);
		}
		public IEnumerator GetEnumerator () {
			return children.GetEnumerator();
		}
	}

	public static class Input {
		// The arrow keys held this frame and the frame before; the host sets both each frame.
		public static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();

		public static bool GetKeyDown (string key) { return held.Contains(key) && !before.Contains(key); }
		public static bool GetKeyUp (string key) { return before.Contains(key) && !held.Contains(key); }
		/// <summary>
		/// Gives the raw value of -1, 0 or 1 at once, unlike Unity, which eases the axis toward it.
		/// </summary>
		public static float GetAxis (string axis) {
			return axis == "Horizontal" ? Held("right") - Held("left") : Held("up") - Held("down");
		}
		static float Held (string key) { return held.Contains(key) ? 1f : 0f; }
	}

	public static class Time {
		/// <summary>
		/// Fixed at 0.02 s, unlike Unity, where it is the time the last frame took.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Application {
		// The level asked for this frame; the host loads it once the frame is over.
		public static string loading;

		public static void LoadLevel (string name) { loading = name; }
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range (int min, int max) { return random.Next(min, max); }
		public static float value {
			get { return (float)random.NextDouble(); }
		}
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs(f); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}
}
