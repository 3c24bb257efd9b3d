// Stand-in for the Unity engine, the host the game's scripts run in (Unity can't be had here): just
// the UnityEngine members the scripts, the other stand-ins and the start call, run as
// shared/engine.md says. It draws nothing, plays no sound and simulates no forces.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		public static void Destroy (Object o) { if (o != null) Engine.doomed.Add (o); }

		public static Object FindObjectOfType (Type type) {
			foreach (GameObject g in Engine.objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (type.IsInstanceOfType (c)) return c;
			return null;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Light light { get { return GetComponent<Light> (); } }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		/// <summary>
		/// Only sets the flag and calls no OnEnable or OnDisable, unlike Unity, which sends those
		/// messages when an object is activated or deactivated.
		/// </summary>
		public void SetActive (bool value) { active = value; }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		/// <summary>
		/// Does nothing when no behaviour has the method, unlike Unity's default SendMessage, which
		/// requires a receiver and logs an error otherwise.
		/// </summary>
		public void SendMessage (string method, object value = null) {
			foreach (Component c in components.ToArray ())
				if (c is Behaviour) Engine.Call (c, method, value);
		}

		/// <summary>
		/// Matches only the whole name, unlike Unity's GameObject.Find, which treats a name
		/// containing '/' as a path through the hierarchy.
		/// </summary>
		public static GameObject Find (string name) {
			foreach (GameObject g in Engine.objects)
				if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		public T[] GetComponents<T> () where T : Component {
			List<T> found = new List<T> ();
			foreach (Component c in gameObject.components)
				if (c is T) found.Add ((T)c);
			return found.ToArray ();
		}

		public T[] GetComponentsInChildren<T> () where T : Component {
			List<T> found = new List<T> (GetComponents<T> ());
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf) found.AddRange (child.GetComponentsInChildren<T> ());
			return found.ToArray ();
		}
	}

	/// <summary>
	/// Position and rotation are kept relative to the parent; scale is not passed on to children.
	/// </summary>
	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Transform parent { get; private set; }

		/// <summary>
		/// Keeps the local position and rotation, as Unity's SetParent(parent, false).
		/// </summary>
		public void SetParent (Transform newParent) {
			if (parent != null) parent.children.Remove (this);
			parent = newParent;
			if (parent != null) parent.children.Add (this);
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }
		public Vector3 right { get { return rotation * new Vector3 (1, 0, 0); } }
		public Vector3 up { get { return rotation * new Vector3 (0, 1, 0); } }

		public void Rotate (float x, float y, float z) { localRotation = localRotation * Quaternion.Euler (x, y, z); }

		public Transform GetChild (int index) { return children[index]; }

		public Vector3 InverseTransformPoint (Vector3 point) { return Quaternion.Inverse (rotation) * (point - position); }
	}

	public class Behaviour : Component {
		internal bool started;
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (IEnumerator routine) { Engine.Resume (new Engine.Routine { owner = this, body = routine }); }

		public void StartCoroutine (string method) { Engine.Resume (new Engine.Routine { owner = this, body = (IEnumerator)Engine.Call (this, method), name = method }); }

		public void StopCoroutine (string method) { Engine.Stop (this, method); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Not part of Unity: the host's frame loop and level loading, which the start drives. A frame is
	/// 1/30 s of game time.
	/// </summary>
	public static class Engine {
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public string name; public float wakeAt; public int frame; }

		/// <summary>
		/// Builds scene n; set by the start.
		/// </summary>
		public static Action<int> BuildScene;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static List<Object> doomed = new List<Object> ();
		internal static int pendingLevel = -1;
		static List<Routine> routines = new List<Routine> ();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		static int frame;

		public static void Load (int level) {
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear ();
			routines.Clear ();
			doomed.Clear ();
			pendingLevel = -1;
			Application.loadedLevel = level;
			Time.timeSinceLevelLoad = 0;
			BuildScene (level);
		}

		public static void Frame () {
			frame++;
			Time.deltaTime = Time.timeScale / 30f;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			for (bool again = true; again;) {
				again = false;
				foreach (Behaviour b in Live ()) {
					if (b.started || !Alive (b)) continue;
					again = b.started = true;
					IEnumerator routine = Call (b, "Start") as IEnumerator;
					if (routine != null) ((MonoBehaviour)b).StartCoroutine (routine);
				}
			}
			Each ("Update");
			foreach (Routine r in routines.ToArray ()) {
				if (r.owner.gameObject.destroyed) routines.Remove (r);
				else if (r.frame < frame && Time.time >= r.wakeAt) {
					routines.Remove (r);
					Resume (r);
				}
			}
			Each ("LateUpdate");
			Each ("OnGUI");
			foreach (Object o in doomed) Remove (o);
			doomed.Clear ();
			Input.mouseDown = false;
			Input.keyDown = KeyCode.None;
			Input.touches.Clear ();
			if (pendingLevel >= 0) Load (pendingLevel);
		}

		static List<Behaviour> Live () {
			List<Behaviour> live = new List<Behaviour> ();
			foreach (GameObject g in objects.ToArray ())
				foreach (Component c in g.components.ToArray ())
					if (c is Behaviour) live.Add ((Behaviour)c);
			return live;
		}

		static bool Alive (Behaviour b) { return b.enabled && !b.destroyed && !b.gameObject.destroyed && b.gameObject.activeInHierarchy; }

		static void Each (string method) {
			foreach (Behaviour b in Live ())
				if (b.started && Alive (b)) Call (b, method);
		}

		static void Remove (Object o) {
			GameObject g = o as GameObject;
			if (g == null) {
				((Component)o).gameObject.components.Remove ((Component)o);
				o.destroyed = true;
				return;
			}
			foreach (Transform child in g.transform.children.ToArray ()) Remove (child.gameObject);
			g.transform.SetParent (null);
			objects.Remove (g);
			g.destroyed = true;
		}

		internal static void Resume (Routine r) {
			if (!r.body.MoveNext ()) return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wakeAt = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
			routines.Add (r);
		}

		internal static void Stop (MonoBehaviour owner, string name) { routines.RemoveAll (r => r.owner == owner && r.name == name); }

		/// <summary>
		/// Calls the named method, private ones too, as Unity calls its messages; nothing when the
		/// type has none.
		/// </summary>
		internal static object Call (object target, string method, object value = null) {
			string key = target.GetType ().FullName + "." + method;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m))
				methods[key] = m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			try {
				return m.Invoke (target, m.GetParameters ().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				foreach (GameObject g in Engine.objects)
					if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera> () != null) return g.GetComponent<Camera> ();
				return null;
			}
		}

		/// <summary>
		/// Orthographic, one screen pixel to one world unit, looking along +z.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 point) { return new Ray (transform.position + new Vector3 (point.x, point.y, 0), new Vector3 (0, 0, 1)); }

		/// <summary>
		/// Only subtracts the camera position and does no projection, unlike Unity, which maps the
		/// point to pixels and gives its depth in z.
		/// </summary>
		public Vector3 WorldToScreenPoint (Vector3 point) { return point - transform.position; }
	}

	public static class Physics {
		/// <summary>
		/// Tests the ray against the box of each enabled BoxCollider on an active object, rotation and
		/// scale left out; a box the ray starts in is not hit, as in Unity.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity) {
			hit = new RaycastHit ();
			Vector3 d = direction * (1 / direction.magnitude);
			foreach (GameObject g in Engine.objects) {
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components) {
					BoxCollider box = c as BoxCollider;
					if (box == null || !box.enabled) continue;
					Vector3 low = g.transform.position + box.center - box.size * 0.5f, high = low + box.size;
					float near = float.NegativeInfinity, far = maxDistance;
					if (Slab (origin.x, d.x, low.x, high.x, ref near, ref far) && Slab (origin.y, d.y, low.y, high.y, ref near, ref far)
						&& Slab (origin.z, d.z, low.z, high.z, ref near, ref far) && near >= 0) {
						maxDistance = near;
						hit.collider = box;
						hit.point = origin + d * near;
					}
				}
			}
			return hit.collider != null;
		}

		public static bool Raycast (Ray ray, out RaycastHit hit) { return Raycast (ray.origin, ray.direction, out hit); }

		static bool Slab (float origin, float direction, float low, float high, ref float near, ref float far) {
			if (direction == 0) return origin >= low && origin <= high;
			float a = (low - origin) / direction, b = (high - origin) / direction;
			near = Math.Max (near, Math.Min (a, b));
			far = Math.Min (far, Math.Max (a, b));
			return near <= far;
		}
	}

	public class Collider : Behaviour { public bool isTrigger; }

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class WheelCollider : Collider { public float motorTorque, brakeTorque, rpm; }

	public class Collision { }

	public class Rigidbody : Component {
		public float mass = 1;
		public Vector3 centerOfMass, velocity;
	}

	/// <summary>
	/// Moves its object straight toward the destination at speed units a second.
	/// </summary>
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		Vector3 destination;
		bool moving;

		public bool SetDestination (Vector3 target) {
			destination = target;
			return moving = true;
		}

		void Update () {
			if (!moving) return;
			Vector3 way = destination - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = way.magnitude <= step ? destination : transform.position + way * (step / way.magnitude);
		}
	}

	public class Light : Behaviour { public float intensity = 1; }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool playOnAwake = true, loop, isPlaying;
		public void PlayOneShot (AudioClip clip) { }
		/// <summary>
		/// Only sets isPlaying, which stays true until Stop. In Unity, isPlaying turns false when a
		/// non-looping clip ends. playOnAwake starts nothing here either, unlike Unity, which plays
		/// the clip when the object awakes.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Renderer : Component { }

	public class SpriteRenderer : Renderer { public Sprite sprite; }

	public class TextMesh : Component {
		public string text = "";
		public TextAnchor anchor;
		public float characterSize = 1;
		public Color color;
	}

	public enum TextAnchor { MiddleLeft }

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Texture2D : Object {
		public int width, height;
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public static class Resources {
		/// <summary>
		/// An object of that type named after the file when Resources/path.* stands beside the
		/// program, else null.
		/// </summary>
		public static Object Load (string path, Type type) {
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			if (!Directory.Exists (folder) || Directory.GetFiles (folder, Path.GetFileName (path) + ".*").Length == 0) return null;
			Object o = (Object)Activator.CreateInstance (type);
			o.name = Path.GetFileName (path);
			return o;
		}
	}

	public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { }
}
