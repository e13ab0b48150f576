// Stand-in for the Unity engine's object model and player loop (plain state: no renderer, physics
// solver or audio output). Objects, components, Awake/Start/Update and message methods found by
// name, a fixed-step clock with coroutines and Invoke, and scene objects kept or destroyed on load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		/// <summary>
		/// Unity also overloads == so that a destroyed object equals null; this stub does not, so
		/// only this bool test sees destruction.
		/// </summary>
		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			// Unity keeps only root objects and warns for a child; this stub keeps the child's
			// root instead.
			GameObject go = target as GameObject ?? (target as Component).gameObject;
			go.Root.keep = true;
		}

		/// <summary>Copies a game object with its children and components; the copy wakes at once when active.</summary>
		public static Object Instantiate (Object original)
		{
			// Only a GameObject can be copied here; Unity also copies a component together with
			// its object.
			GameObject copy = ((GameObject)original).Clone ();
			copy.name = original.name + "(Clone)";
			copy.WakeUp ();
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keep;
		bool active = true;

		/// <summary>
		/// Every object gets a RectTransform here, unlike Unity, which gives a plain Transform to
		/// objects outside UI.
		/// </summary>
		public GameObject (string name)
		{
			this.name = name;
			var rt = new RectTransform ();
			rt.Attach (this);
			components.Add (rt);
			Engine.objects.Add (this);
		}

		public string tag { get; set; } = "Untagged";
		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal GameObject Root { get { return transform.parent == null ? this : transform.parent.gameObject.Root; } }

		internal IEnumerable<GameObject> Tree ()
		{
			yield return this;
			foreach (Transform child in ((RectTransform)transform).children.ToList ())
				foreach (GameObject go in child.gameObject.Tree ())
					yield return go;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default (T);
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T ();
			c.Attach (this);
			components.Add (c);
			if (Engine.building)
				Engine.pendingAwake.Add (c);
			else if (activeInHierarchy)
				Engine.Awake (c);
			return c;
		}

		/// <summary>
		/// No OnEnable or OnDisable message is sent here, unlike Unity.
		/// </summary>
		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was && !activeInHierarchy) {
				foreach (GameObject go in Tree ())
					Engine.Stop (go);
			} else if (!was && activeInHierarchy) {
				foreach (GameObject go in Tree ().Where (g => g.activeInHierarchy)) {
					go.GetComponent<Animator> ()?.Restart ();
				}
				WakeUp ();
			}
		}

		internal void WakeUp ()
		{
			if (Engine.building)
				return;
			foreach (GameObject go in Tree ().Where (g => g.activeInHierarchy).ToList ())
				foreach (Component c in go.components.ToList ())
					Engine.Awake (c);
		}

		internal GameObject Clone ()
		{
			var copy = new GameObject (name) { tag = tag, active = active };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.rotation = transform.rotation;
			foreach (Component c in components.Skip (1)) {
				Component cc = c.Copy ();
				cc.Attach (copy);
				copy.components.Add (cc);
			}
			foreach (Transform child in ((RectTransform)transform).children)
				child.gameObject.Clone ().transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object
	{
		GameObject go;
		internal bool awoken;

		internal void Attach (GameObject owner)
		{
			go = owner;
			name = owner.name;
			awoken = false;
			destroyed = false;
		}

		/// <summary>
		/// A shallow copy: fields that point into the original hierarchy still point there, unlike
		/// Unity, which remaps them to the copies.
		/// </summary>
		internal Component Copy ()
		{
			var c = (Component)MemberwiseClone ();
			if (c is MonoBehaviour mb)
				mb.started = false;
			return c;
		}

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public T GetComponent<T> ()
		{
			return go.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var r = new Engine.Routine { owner = this, body = routine };
			Engine.Step (r);
			return new Coroutine ();
		}

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new Engine.Invocation { owner = this, method = methodName, at = Engine.now + time });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.invokes.RemoveAll (i => i.owner == this && i.method == methodName);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3 (1f, 1f, 1f);
		public Vector3 localEulerAngles { get; set; }
		public Quaternion rotation { get; set; }
		public int childCount { get { return children.Count; } }

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		/// <summary>World position: the parents' positions added up (no rotation or scale).</summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		/// <summary>
		/// Adds straight to localPosition, ignoring rotation, unlike Unity, which by default moves
		/// along the object's own axes.
		/// </summary>
		public void Translate (float x, float y, float z)
		{
			localPosition += new Vector3 (x, y, z);
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// Anchors and pivot are ignored here; in Unity the anchored position is relative to the
		/// anchors.
		/// </summary>
		public Vector2 anchoredPosition {
			get { return localPosition; }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}
	}

	public class YieldInstruction
	{
	}

	public class Coroutine : YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame : YieldInstruction
	{
	}

	public static class Time
	{
		/// <summary>
		/// Fixed here; in Unity it is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 60f; } }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	public static class Debug
	{
		/// <summary>Every line logged, for the tests to read back.</summary>
		public static readonly List<string> Logged = new List<string> ();

		public static void Log (object message)
		{
			// A null message throws here, unlike Unity, which logs it as Null.
			Logged.Add (message.ToString ());
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Log ("error: " + message);
		}
	}

	/// <summary>
	/// The player loop that Unity runs: one call to Frame advances the clock by Time.deltaTime, starts
	/// new behaviours, updates the live ones, then resumes coroutines and invokes that are due.
	/// </summary>
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double at;
			public bool endOfFrame;
		}

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Component> pendingAwake = new List<Component> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();
		internal static bool building;
		internal static double now;
		public static int frameCount { get; private set; }

		/// <summary>Live objects, kept ones first, in creation order.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.Where (o => !o.destroyed); } }

		public static GameObject Find (string name)
		{
			return Objects.FirstOrDefault (o => o.name == name);
		}

		/// <summary>
		/// No FixedUpdate or LateUpdate is sent here, unlike Unity's loop.
		/// </summary>
		public static void Frame ()
		{
			frameCount++;
			now = frameCount / 60.0;
			List<MonoBehaviour> live = Live ().ToList ();
			foreach (MonoBehaviour b in live.Where (b => !b.started)) {
				if (Alive (b)) {
					b.started = true;
					Message (b, "Start");
				}
			}
			foreach (MonoBehaviour b in live.Where (b => b.started && Alive (b)))
				Message (b, "Update");
			foreach (Routine r in routines.ToList ())
				if (!r.endOfFrame && r.frame < frameCount && now >= r.at - 1e-5 && routines.Contains (r))
					Step (r);
			foreach (Invocation i in invokes.Where (i => now >= i.at - 1e-5).ToList ()) {
				if (invokes.Remove (i))
					Message (i.owner, i.method);
			}
			foreach (Routine r in routines.Where (r => r.endOfFrame).ToList ())
				if (routines.Contains (r))
					Step (r);
			Input.EndFrame ();
		}

		public static void Frames (int count)
		{
			for (int i = 0; i < count; i++)
				Frame ();
		}

		/// <summary>Sends a message such as OnApplicationPause to every live behaviour.</summary>
		public static void Send (string message, params object[] args)
		{
			foreach (MonoBehaviour b in Live ().ToList ())
				if (Alive (b))
					Message (b, message, args);
		}

		/// <summary>A trigger contact (Enter, Stay or Exit) between two active objects whose colliders are both on.</summary>
		public static bool Trigger (string phase, GameObject a, GameObject b)
		{
			// No Rigidbody is needed here, unlike Unity, where one of the two objects must have
			// one.
			Collider ca = a.GetComponent<Collider> (), cb = b.GetComponent<Collider> ();
			if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy)
				return false;
			foreach (MonoBehaviour m in a.components.OfType<MonoBehaviour> ().ToList ())
				Message (m, "OnTrigger" + phase, cb);
			foreach (MonoBehaviour m in b.components.OfType<MonoBehaviour> ().ToList ())
				Message (m, "OnTrigger" + phase, ca);
			return true;
		}

		internal static void LoadScene (Action build)
		{
			foreach (GameObject go in objects.Where (o => !o.Root.keep))
				Destroy (go);
			objects.RemoveAll (o => o.destroyed);
			building = true;
			try {
				build ();
			} finally {
				building = false;
			}
			List<Component> woken = pendingAwake.ToList ();
			pendingAwake.Clear ();
			foreach (Component c in woken)
				if (c.gameObject.activeInHierarchy)
					Awake (c);
		}

		/// <summary>
		/// No OnDestroy message is sent here, unlike Unity.
		/// </summary>
		static void Destroy (GameObject go)
		{
			Stop (go);
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
		}

		internal static void Stop (GameObject go)
		{
			routines.RemoveAll (r => r.owner.gameObject == go);
			invokes.RemoveAll (i => i.owner.gameObject == go);
		}

		internal static void Awake (Component c)
		{
			if (c.awoken)
				return;
			c.awoken = true;
			if (c is MonoBehaviour)
				Message (c, "Awake");
		}

		static IEnumerable<MonoBehaviour> Live ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (b => b.awoken && b.enabled);
		}

		static bool Alive (MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static void Step (Routine r)
		{
			bool more;
			try {
				more = r.body.MoveNext ();
			} catch (Exception e) {
				Report (e);
				more = false;
			}
			if (!more) {
				routines.Remove (r);
				return;
			}
			object current = r.body.Current;
			r.frame = frameCount;
			r.endOfFrame = current is WaitForEndOfFrame;
			r.at = current is WaitForSeconds w ? now + w.seconds : 0;
			if (!routines.Contains (r))
				routines.Add (r);
		}

		/// <summary>Calls a message method by name, private ones too; an exception is logged as Unity does, and play goes on.</summary>
		internal static void Message (Component target, string name, params object[] args)
		{
			Type type = target.GetType ();
			if (!messages.TryGetValue ((type, name), out MethodInfo method)) {
				method = type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == args.Length);
				messages [(type, name)] = method;
			}
			try {
				method?.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
			}
		}

		static void Report (Exception e)
		{
			Debug.LogError (e.GetType ().Name + ": " + e.Message);
		}
	}
}
