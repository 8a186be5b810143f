// A plain stand-in of the Unity engine, so the scripts build and run on .NET: only the members
// that the scripts, the example and the tests call, each doing its small real work.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Only a null reference is false here; Unity's operator is also false for a destroyed
		/// object.
		/// </summary>
		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Collider : Component {
	}

	public class AudioSource : Component {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public class Animator : Component {
		HashSet<string> triggers = new HashSet<string> ();

		public void SetTrigger (string name) {
			triggers.Add (name);
		}

		public bool GetBool (string name) {
			// A set trigger reads true for good; Unity's animator clears a trigger once a
			// transition uses it.
			return triggers.Contains (name);
		}
	}

	public class GameObject : Object {
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		// A RectTransform takes the place of the Transform.
		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			if (c is Transform) {
				components.Remove (transform);
				transform = c as Transform;
			}
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}

		// Calls the named method, private ones included, on each component that has it.
		public void SendMessage (string methodName, object value = null) {
			// A message nobody handles is dropped silently; Unity's default option logs an error.
			foreach (Component c in components.ToArray ()) {
				MethodInfo m = c.GetType ().GetMethod (methodName,
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) {
					m.Invoke (c, m.GetParameters ().Length == 0 ? null : new [] { value });
				}
			}
		}
	}

	public class Transform : Component {
		/// <summary>
		/// Setting parent moves nothing, and a child's position does not follow its parent as in
		/// Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 lossyScale = new Vector3 (1, 1, 1);
		public Transform parent;
	}

	public class RectTransform : Transform {
		public Rect rect;
	}

	public struct Rect {
		public Vector2 size;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator * (float d, Vector3 a) {
			return a * d;
		}

		public static Vector3 operator / (Vector3 a, float d) {
			return new Vector3 (a.x / d, a.y / d, a.z / d);
		}

		public override string ToString () {
			return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	// Keeps the Euler angles as given, so they can be read back.
	public struct Quaternion {
		/// <summary>
		/// Read back as set, so -90 stays -90; Unity's eulerAngles gives 0 to 360, so 270.
		/// </summary>
		public Vector3 eulerAngles;

		public static Quaternion identity {
			get { return new Quaternion (); }
		}

		public static Quaternion Euler (Vector3 euler) {
			return new Quaternion { eulerAngles = euler };
		}
	}

	public struct Color {
		public float a;
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;
		public const float Rad2Deg = 180f / PI;

		public static float Atan2 (float y, float x) {
			return (float)Math.Atan2 (y, x);
		}

		public static float Cos (float f) {
			return (float)Math.Cos (f);
		}

		public static float Sin (float f) {
			return (float)Math.Sin (f);
		}

		public static float MoveTowards (float current, float target, float maxDelta) {
			if (Math.Abs (target - current) <= maxDelta) {
				return target;
			}
			return current + Math.Sign (target - current) * maxDelta;
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public enum TouchPhase {
		Moved
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
	}

	public static class Screen {
		public static int width, height;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	// Looks along +z from its position with a fieldOfView of 60 degrees; the camera added last is
	// the main one.
	public class Camera : Component {
		public static Camera main;

		public Camera () {
			main = this;
		}

		// z is the depth in front of the camera; behind it, z is negative and x, y are mirrored.
		public Vector3 WorldToScreenPoint (Vector3 p) {
			// The camera's rotation is ignored, unlike Unity, which projects along the camera's
			// own facing.
			Vector3 d = p - transform.position;
			float f = 1 / (float)Math.Tan (Math.PI / 6);
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3 ((1 + d.x * f / aspect / d.z) * Screen.width / 2,
				(1 + d.y * f / d.z) * Screen.height / 2, d.z);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static bool HasKey (string key) {
			return values.ContainsKey (key);
		}

		public static int GetInt (string key) {
			return HasKey (key) && values [key] is int ? (int)values [key] : 0;
		}

		public static float GetFloat (string key) {
			return HasKey (key) && values [key] is float ? (float)values [key] : 0;
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
		}

		public static void SetFloat (string key, float value) {
			values [key] = value;
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Slider : Component {
		public float value;
	}

	public class Image : Component {
		public Color color = new Color { a = 1 };
	}
}
