// Stand-in for the Unity engine, which can't run here: no rendering, physics or editor. It keeps the
// scene's objects and runs Unity's life cycle (Awake, OnEnable, Start, Update, OnDisable, OnDestroy)
// for the members that the game's scripts call. An inactive root stands for a prefab. Engine is the
// host's part: it runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661

namespace UnityEngine {

	public class Object {
		static int ids;
		int id = ++ids;
		internal bool destroyed;

		public int GetInstanceID () {
			return id;
		}

		// A destroyed object equals null, as in Unity.
		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b) {
			return ReferenceEquals (a, b) || !a && !b;
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static T Instantiate<T> (T original) where T : Object {
			var src = original as GameObject ?? (original as Component).gameObject;
			return Instantiate (original, src.transform.position, src.transform.rotation);
		}

		// Copies the whole hierarchy, points references inside it at the copy's own objects, then wakes it.
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			var map = new Dictionary<Object, Object> ();
			var g = Copy (original as GameObject ?? (original as Component).gameObject, null, map);
			foreach (var o in map.Values)
				for (var t = o.GetType (); t != typeof (Object); t = t.BaseType)
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue (o) is Object v && map.ContainsKey (v))
							f.SetValue (o, map [v]);
			g.transform.position = position;
			g.transform.rotation = rotation;
			// The copy is always activated, unlike Unity, where a clone keeps the source's active
			// state.
			g.SetActive (true);
			return (T)map [original];
		}

		static GameObject Copy (GameObject src, Transform parent, Dictionary<Object, Object> map) {
			// Names are copied unchanged, while Unity appends (Clone) to the copied root's name.
			var g = (GameObject)src.Clone (map);
			g.comps = src.comps.ConvertAll (c => (Component)c.Clone (map));
			g.comps.ForEach (c => c.awoken = c.started = c.live = false);
			g.transform.parentT = parent;
			g.transform.children = src.transform.children.ConvertAll (t => Copy (t.gameObject, g.transform, map).transform);
			Engine.objects.Add (g);
			return g;
		}

		Object Clone (Dictionary<Object, Object> map) {
			var o = (Object)MemberwiseClone ();
			o.id = ++ids;
			return map [this] = o;
		}

		// Takes effect at the end of the frame, or t seconds of game time later.
		public static void Destroy (Object obj, float t = 0) {
			Engine.doomed.Add ((obj, Time.time + t));
		}

		public static T[] FindObjectsOfType<T> () where T : Object {
			return Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.comps).OfType<T> ().ToArray ();
		}

		public static T FindObjectOfType<T> () where T : Object {
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object {
		public string name;
		internal List<Component> comps = new List<Component> ();
		bool active = true;

		public GameObject (string name, params Type[] components) {
			this.name = name;
			Engine.objects.Add (this);
			Add (components.Contains (typeof (RectTransform)) ? new RectTransform () : new Transform ());
			foreach (var t in components)
				if (t != typeof (RectTransform))
					Add ((Component)Activator.CreateInstance (t));
		}

		public Transform transform { get { return (Transform)comps [0]; } }

		public bool activeSelf { get { return active; } }

		internal bool activeInHierarchy {
			get { return active && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
			Refresh ();
		}

		internal void Refresh () {
			foreach (var c in comps.ToArray ())
				c.Refresh ();
			foreach (var t in transform.children.ToArray ())
				t.gameObject.Refresh ();
		}

		Component Add (Component c) {
			c.gameObject = this;
			comps.Add (c);
			c.Refresh ();
			return c;
		}

		public T AddComponent<T> () where T : Component, new () {
			return (T)Add (new T ());
		}

		public T GetComponent<T> () {
			return comps.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// A message with no receiver is ignored silently, while Unity's default logs an error.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (var c in comps.ToArray ())
				c.Send (methodName, value);
		}
	}

	public class Component : Object {
		internal bool on = true, awoken, started, live;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () {
			var c = GetComponent<T> ();
			// Inactive children, and an inactive self, are searched too; Unity by default only
			// returns components on active objects.
			foreach (var t in transform.children)
				if (c == null)
					c = t.GetComponentInChildren<T> ();
			return c;
		}

		public T GetComponentInParent<T> () {
			var c = GetComponent<T> ();
			return c != null || !transform.parent ? c : transform.parent.GetComponentInParent<T> ();
		}

		// Messages are found by name, private ones included.
		internal void Send (string message, object arg = null) {
			var m = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length > 0 ? new [] { arg } : null, null);
		}

		internal void Refresh () {
			bool act = gameObject.activeInHierarchy && !destroyed;
			if (act && !awoken) {
				awoken = true;
				Send ("Awake");
			}
			if (act && on != live) {
				live = on;
				Send (on ? "OnEnable" : "OnDisable");
			} else if (!act && live) {
				live = false;
				Send ("OnDisable");
			}
		}
	}

	public class Behaviour : Component {
		public bool enabled {
			get { return on; }
			set {
				on = value;
				Refresh ();
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		// Runs the routine through at once.
		public void StartCoroutine (System.Collections.IEnumerator routine) {
			// Unity instead returns a Coroutine and resumes the routine after each yield on later
			// frames.
			while (routine.MoveNext ()) {
			}
		}
	}

	public class Transform : Component {
		/// <summary>
		/// position and forward are plain fields here: moving a parent moves no child, and rotation
		/// never sets forward, unlike Unity.
		/// </summary>
		public Vector3 position, localScale = Vector3.one, forward = new Vector3 (0, 0, 1), up = new Vector3 (0, 1, 0);
		public Quaternion rotation;
		internal Transform parentT;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent { get { return parentT; } }

		public Transform root { get { return parentT ? parentT.root : this; } }

		public void SetParent (Transform p) {
			if (parentT)
				parentT.children.Remove (this);
			parentT = p;
			if (p)
				p.children.Add (this);
			gameObject.Refresh ();
		}

		public void LookAt (Transform target) {
			LookAt (target.position);
		}

		/// <summary>
		/// Only forward changes; up and rotation stay as they were, unlike Unity, which sets
		/// rotation.
		/// </summary>
		public void LookAt (Vector3 point) {
			var d = point - position;
			if (d.magnitude > 0)
				forward = d * (1 / d.magnitude);
		}

		// Turns forward about the axis (Rodrigues' formula).
		public void Rotate (Vector3 k, float angle) {
			// Only forward turns, about k as given (the formula needs k of unit length); Unity
			// turns rotation, about a local axis by default.
			float a = angle * (float)Math.PI / 180, c = (float)Math.Cos (a), s = (float)Math.Sin (a);
			var f = forward;
			var cross = new Vector3 (k.y * f.z - k.z * f.y, k.z * f.x - k.x * f.z, k.x * f.y - k.y * f.x);
			forward = f * c + cross * s + k * ((k.x * f.x + k.y * f.y + k.z * f.z) * (1 - c));
		}
	}

	public class RectTransform : Transform {
		public Vector2 offsetMin, offsetMax;
	}

	// The host's part: runs frames and empties the scene.
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<(Object obj, float time)> doomed = new List<(Object, float)> ();

		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			var all = objects.SelectMany (g => g.comps).ToList ();
			foreach (var c in all)
				if (c.live && !c.started) {
					c.started = true;
					c.Send ("Start");
				}
			foreach (var c in all)
				if (c.live && c.started)
					c.Send ("Update");
			for (int i = 0; i < doomed.Count; i++)
				if (doomed [i].time <= Time.time) {
					var o = doomed [i].obj;
					doomed.RemoveAt (i--);
					Kill (o);
				}
			Input.pressed.Clear ();
		}

		static void Kill (Object o) {
			if (!o)
				return;
			o.destroyed = true;
			if (o is GameObject g) {
				if (g.transform.parentT)
					g.transform.parentT.children.Remove (g.transform);
				foreach (var t in g.transform.children.ToArray ())
					Kill (t.gameObject);
				g.comps.ForEach (Kill);
				objects.Remove (g);
			} else {
				var c = (Component)o;
				c.Refresh ();
				if (c.awoken)
					c.Send ("OnDestroy");
				if (!c.gameObject.destroyed)
					c.gameObject.comps.Remove (c);
			}
		}

		public static void Reset () {
			foreach (var g in objects) {
				g.destroyed = true;
				g.comps.ForEach (c => c.destroyed = true);
			}
			objects.Clear ();
			doomed.Clear ();
			PlayerPrefs.ints.Clear ();
			Input.pressed.Clear ();
			Time.time = 0;
			Time.timeScale = 1;
		}
	}
}
