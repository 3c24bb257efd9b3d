// Stand-in for the Unity engine's input, time, settings, platform, log and drawing calls, and its
// value types (Unity can't be had here): only what the scripts call. Input is set by the start for
// one frame, PlayerPrefs live in memory, the Android plug-ins and the browser only log their calls,
// and nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// PlayerPrefs.Save does nothing in this stub, unlike Unity, which writes the preferences to
	/// disk.
	/// </summary>
	public static class Input {
		public static Vector3 mousePosition;
		/// <summary>
		/// Set by the start: button 0 went down this frame.
		/// </summary>
		public static bool mouseDown;
		/// <summary>
		/// Set by the start: the key pressed this frame.
		/// </summary>
		public static KeyCode keyDown;
		/// <summary>
		/// Set by the start: the touches of this frame.
		/// </summary>
		public static readonly List<Touch> touches = new List<Touch> ();

		public static int touchCount { get { return touches.Count; } }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown (KeyCode key) { return key == keyDown; }
		public static Touch GetTouch (int index) { return touches[index]; }
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Ended }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Time {
		public static float timeScale = 1, deltaTime, time, timeSinceLevelLoad;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// The saved keys, for the start's show.
		/// </summary>
		public static readonly SortedDictionary<string, object> keys = new SortedDictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) {
			object value;
			return keys.TryGetValue (key, out value) && value is int ? (int)value : defaultValue;
		}

		public static string GetString (string key) {
			object value;
			return keys.TryGetValue (key, out value) && value is string ? (string)value : "";
		}

		public static void SetInt (string key, int value) { keys[key] = value; }
		public static void SetString (string key, string value) { keys[key] = value; }
		public static void Save () { }
		public static void DeleteAll () { keys.Clear (); }
	}

	public enum RuntimePlatform { Android }

	public static class Application {
		public static int loadedLevel;
		/// <summary>
		/// The platform is fixed to Android in this stub, while Unity reports the device the player
		/// runs on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel (int index) { Engine.pendingLevel = index; }

		/// <summary>
		/// This stub only logs the address, unlike Unity, which opens it in the browser or an
		/// outside app.
		/// </summary>
		public static void OpenURL (string url) { Debug.Log ("Application.OpenURL(" + url + ")"); }
	}

	public enum ScreenOrientation { LandscapeLeft }

	/// <summary>
	/// 800 x 480, the scripts' reference layout; tests may set another size.
	/// </summary>
	public static class Screen {
		public static int width = 800, height = 480;
		public static ScreenOrientation orientation;
	}

	public static class RenderSettings { public static float fogDensity; }

	public static class Debug {
		public static void Log (object message) { Console.Error.WriteLine (message); }
		/// <summary>
		/// These drawing calls have empty bodies here, unlike Unity, which draws the lines in the
		/// editor.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay (Vector3 start, Vector3 direction, Color color) { }
	}

	public static class Gizmos {
		public static Color color;
		public static void DrawLine (Vector3 from, Vector3 to) { }
	}

	public static class GUI {
		public static void DrawTexture (Rect position, Texture2D image) { }
	}

	public class AndroidJavaObject {
		protected string className;

		public AndroidJavaObject (string className) { this.className = className; }

		/// <summary>
		/// Call only logs the class, method and arguments in this stub; Unity invokes the Java
		/// method through JNI.
		/// </summary>
		public void Call (string method, params object[] args) { Debug.Log (className + "." + method + "(" + string.Join (", ", args) + ")"); }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) { }

		/// <summary>
		/// Unlike Unity, which calls the static Java method and returns its result, this stub logs
		/// the call and builds a new T from the class name.
		/// </summary>
		public T CallStatic<T> (string method, params object[] args) {
			Call (method, args);
			return (T)Activator.CreateInstance (typeof (T), className);
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }

		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion (0, 0, 0, 1);

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			axis = axis * (1 / axis.magnitude);
			double half = angle * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos (half));
		}

		/// <summary>
		/// Turns z degrees about z, then x about x, then y about y, as Unity does.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis (y, new Vector3 (0, 1, 0)) * AngleAxis (x, new Vector3 (1, 0, 0)) * AngleAxis (z, new Vector3 (0, 0, 1));
		}

		/// <summary>
		/// Looks along forward with the world's up kept up.
		/// </summary>
		public static Quaternion LookRotation (Vector3 forward) {
			double degrees = 180 / Math.PI;
			return Euler ((float)(-Math.Asin (forward.y / forward.magnitude) * degrees), (float)(Math.Atan2 (forward.x, forward.z) * degrees), 0);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Math.Max (0, Math.Min (1, t));
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) {
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			double angle = Math.Acos (Math.Min (dot, 1));
			if (angle < 1e-5) return b;
			float wa = (float)(Math.Sin ((1 - t) * angle) / Math.Sin (angle)), wb = (float)(Math.Sin (t * angle) / Math.Sin (angle));
			return new Quaternion (a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}

		public override string ToString () { return "(" + x + ", " + y + ", " + z + ", " + w + ")"; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color green { get { return new Color (0, 1, 0); } }
		public static Color blue { get { return new Color (0, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1); } }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
	}
}
