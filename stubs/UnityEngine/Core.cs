// Stand-in for the Unity engine's objects and frame loop (namespace UnityEngine): only what the
// game's scripts call, each doing the plain thing, plus Host, through which the console host in
// example/ plays the engine's part. No rendering and no physics simulation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		/// <summary>False for null and for a destroyed object.</summary>
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>Destroyed at the end of the frame, as the engine does.</summary>
		public static void Destroy(Object o) { Host.doomed.Add(o); }

		/// <summary>A copy of the GameObject original with its children and scripts, put into the scene; references
		/// inside it point at the copy, and its scripts are woken.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var copy = Copy((GameObject)original, null, map);
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				for (var t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Wake(map.Values.OfType<GameObject>().ToList());
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(original.name + (parent ? "" : "(Clone)")) { tag = original.tag, active = original.active };
			map[original] = go;
			map[original.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			foreach (var c in original.components.Where(c => !(c is Transform)))
				map[c] = go.AddComponent(c.GetType());
			foreach (var child in original.transform.children)
				Copy(child.gameObject, go.transform, map);
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
			if (!(value is Array a) || !typeof(Object).IsAssignableFrom(a.GetType().GetElementType())) return value;
			var array = (Array)a.Clone();
			for (int i = 0; i < array.Length; i++) array.SetValue(Remap(array.GetValue(i), map), i);
			return array;
		}

		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		/// <summary>A new object is part of the scene, as in the engine.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>Prints a line when the flag changes, except while a scene is being built.</summary>
		public void SetActive(bool value)
		{
			if (active != value && !Host.building) Console.WriteLine(name + (value ? " on" : " off"));
			active = value;
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		/// <summary>Calls the method of that name on each script of an active object.</summary>
		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			foreach (var c in components.OfType<MonoBehaviour>().ToList()) Host.Call(c, methodName, value);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.objects.FirstOrDefault(o => o && o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awake, started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		/// <summary>This object's and its active children's, depth first.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>(gameObject.GetComponents<T>());
			foreach (var child in transform.children.Where(c => c.gameObject.activeSelf))
				found.AddRange(child.GetComponentsInChildren<T>());
			return found.ToArray();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the method of that name after time seconds of scaled time.</summary>
		public void Invoke(string methodName, float time) { Host.invokes.Add((this, methodName, Time.now + time)); }

		/// <summary>Runs to the first yield at once; yield null, WaitForSeconds and WaitForEndOfFrame resume it.</summary>
		public void StartCoroutine(IEnumerator routine) { Host.Resume(this, routine); }
	}

	/// <summary>Not part of the engine: what the host uses to drive it.</summary>
	public static class Host
	{
		public const float FrameTime = 1f / 60;
		/// <summary>Builds the objects of the scene that is loaded, given its name.</summary>
		public static Action<string> Build;
		/// <summary>The scene's objects, prefabs left out.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame, double due)> routines = new List<(MonoBehaviour, IEnumerator, int, double)>();
		static readonly HashSet<string> held = new HashSet<string>();
		internal static bool building;
		internal static string pendingLevel;
		static int frame;

		/// <summary>Holds a key (KeyCode name) or button down for the next frame.</summary>
		public static void Hold(string name) { held.Add(name); }
		internal static bool Held(string name) { return held.Contains(name); }

		/// <summary>Takes an object and its children out of the scene, to be copied by Instantiate.</summary>
		public static void Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (var child in go.transform.children) Prefab(child.gameObject);
		}

		/// <summary>One frame of 1/60 s: Awake and OnEnable for new scripts, Start, FixedUpdate, Update, due
		/// Invokes and coroutines, then destruction and a requested scene load, whose scripts wake and
		/// start at once.</summary>
		public static void Frame()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.now += Time.deltaTime;
			Wake(objects.ToList());
			Start();
			foreach (var b in Live()) Call(b, "FixedUpdate");
			foreach (var b in Live()) Call(b, "Update");
			foreach (var i in invokes.Where(i => Time.now >= i.due - 1e-6).ToList())
			{
				invokes.Remove(i);
				if (IsLive(i.owner)) Call(i.owner, i.method);
			}
			foreach (var r in routines.Where(r => r.frame < frame && (r.routine.Current == null || r.routine.Current is WaitForSeconds && Time.now >= r.due - 1e-6)).ToList())
				Continue(r);
			foreach (var r in routines.Where(r => r.routine.Current is WaitForEndOfFrame).ToList())
				Continue(r);
			foreach (var o in doomed) Kill(o);
			doomed.Clear();
			held.Clear();
			if (pendingLevel != null) Load();
		}

		static void Continue((MonoBehaviour owner, IEnumerator routine, int frame, double due) r)
		{
			routines.Remove(r);
			if (IsLive(r.owner)) Resume(r.owner, r.routine);
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (routine.MoveNext())
					routines.Add((owner, routine, frame, Time.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
			catch (Exception e) { Report(e); }
		}

		static void Load()
		{
			var name = pendingLevel;
			pendingLevel = null;
			foreach (var o in objects.ToList()) Kill(o);
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			Application.Loaded(name);
			Debug.last = null;
			Console.WriteLine("scene " + name);
			building = true;
			try { Build?.Invoke(name); } finally { building = false; }
			Wake(objects.ToList());
			Start();
		}

		/// <summary>Start for scripts that have not started, before any input reaches them.</summary>
		static void Start()
		{
			foreach (var b in Live().Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
		}

		/// <summary>OnDestroy for a live script, then the object is gone.</summary>
		static void Kill(Object o)
		{
			if (o is MonoBehaviour b) Call(b, "OnDestroy");
			else if (o is GameObject g) foreach (var part in g.components.OfType<MonoBehaviour>().ToList()) Call(part, "OnDestroy");
			o.destroyed = true;
			if (o is Component c)
				c.gameObject.components.Remove(c);
			else if (o is GameObject go)
			{
				objects.Remove(go);
				go.transform.parent = null;
				foreach (var part in go.components) part.destroyed = true;
				foreach (var child in go.transform.children.ToList()) Kill(child.gameObject);
			}
		}

		internal static void Wake(List<GameObject> list)
		{
			foreach (var go in list.Where(g => g && g.activeInHierarchy))
				foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => !b.awake).ToList())
				{
					b.awake = true;
					Call(b, "Awake");
					if (b.enabled) Call(b, "OnEnable");
				}
		}

		static bool IsLive(Behaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		internal static IEnumerable<T> Live<T>() where T : Component
		{
			return objects.Where(o => o && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		static IEnumerable<MonoBehaviour> Live() { return Live<MonoBehaviour>().Where(IsLive).ToList(); }

		/// <summary>Calls a script's method by name, public or private, if it has one; an error in it is
		/// printed and play goes on, as in the engine.</summary>
		internal static void Call(Component target, string method, params object[] args)
		{
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length || !target || !target.gameObject.activeInHierarchy) return;
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		static void Report(Exception e) { Console.WriteLine("error " + e.GetType().Name + ": " + e.Message); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting it keeps the local position and rotation.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			var direction = worldPosition - position;
			if (direction.magnitude > 0) rotation = Quaternion.LookRotation(direction, worldUp);
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) { position += rotation * translation; }

		/// <summary>Turns about the object's own axes, by degrees.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }

		/// <summary>Turns about a local axis, by radians.</summary>
		public void RotateAroundLocal(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis); }

		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
		public Transform GetChild(int index) { return children[index]; }
		public int childCount { get { return children.Count; } }
	}
}
