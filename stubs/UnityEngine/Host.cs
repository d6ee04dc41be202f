// The host side of the engine stand-in, driven by example/ and tests/: the scene and its templates
// (prefabs), the lifecycle (Awake, OnEnable, Start, then per frame triggers, Update, coroutines,
// LateUpdate), box triggers, game time, typed input and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public class Routine
		{
			internal IEnumerator body;
			internal float resumeAt;
			internal int resumeFrame;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static bool loading;
		internal static int? pendingLevel;
		static int frame;
		static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		// The builder of each scene, by its number.
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static readonly List<string> log = new List<string>();
		public static readonly List<Exception> errors = new List<Exception>();
		public static bool echo = true;
		public static bool quit;
		public static int level { get; private set; }

		// Makes go and its children a template: not found and not run until instantiated.
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in Subtree(go)) { g.template = true; scene.Remove(g); }
			return go;
		}

		// Clears the scene and builds scene index; then each active object wakes (Awake, OnEnable).
		public static void Load(int index)
		{
			pendingLevel = null;
			foreach (GameObject g in scene.ToArray()) Kill(g);
			scene.Clear();
			contacts.Clear();
			level = index;
			loading = true;
			scenes[index]();
			loading = false;
			foreach (GameObject g in scene.ToArray())
				if (g.activeInHierarchy && !g.awake) Enable(g);
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count && !quit; i++) Frame();
		}

		public static void Frame() { Frame(null); }

		// One frame; input (a click) is handled after the Starts, before the Updates.
		public static void Frame(Action input)
		{
			frame++;
			Time.time = frame / 60f;
			List<MonoBehaviour> live = All<MonoBehaviour>();
			foreach (MonoBehaviour b in live)
				if (Running(b) && !b.started) { b.started = true; Call(b, "Start"); }
			if (input != null) input();
			// Triggers come from the physics step, whose time is the last fixed step: a frame behind.
			Time.time = (frame - 1) / 60f;
			Triggers();
			Time.time = frame / 60f;
			foreach (MonoBehaviour b in live) if (Running(b)) Call(b, "Update");
			foreach (MonoBehaviour b in live)
				foreach (Routine r in b.routines.ToArray())
					if (Running(b) && b.routines.Contains(r) && frame >= r.resumeFrame && Time.time >= r.resumeAt - 1e-4f) Resume(b, r);
			foreach (MonoBehaviour b in live) if (Running(b)) Call(b, "LateUpdate");
			foreach (GameObject g in doomed.ToArray()) Kill(g);
			doomed.Clear();
			for (int i = Input.touches.Count - 1; i >= 0; i--)
			{
				if (Input.touches[i].phase == TouchPhase.Ended) Input.touches.RemoveAt(i);
				else Input.touches[i] = new Touch { position = Input.touches[i].position, phase = TouchPhase.Stationary };
			}
			Input.pressed = null;
			if (pendingLevel != null) Load(pendingLevel.Value);
		}

		// A finger down at (x, y), or the held one moved there.
		public static void Touch(float x, float y)
		{
			TouchPhase phase = Input.touches.Count == 0 ? TouchPhase.Began : TouchPhase.Moved;
			Input.touches.Clear();
			Input.touches.Add(new Touch { position = new Vector2(x, y), phase = phase });
		}

		public static void Release()
		{
			if (Input.touches.Count > 0) Input.touches[0] = new Touch { position = Input.touches[0].position, phase = TouchPhase.Ended };
		}

		public static void Tilt(float x) { Input.acceleration = new Vector3(x, 0, 0); }

		public static void Key(KeyCode key) { Input.pressed = key; }

		public static void Seed(int seed) { Random.source = new System.Random(seed); }

		// A first start: nothing saved, logged or held down.
		public static void Reset()
		{
			PlayerPrefs.ints.Clear();
			Input.touches.Clear();
			Input.acceleration = new Vector3(0, 0, 0);
			log.Clear();
			errors.Clear();
			quit = false;
		}

		// The components of type T on active objects, in scene order.
		public static List<T> All<T>() where T : Component
		{
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
		}

		static bool Running(MonoBehaviour b)
		{
			return !b.gameObject.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		static List<GameObject> Subtree(GameObject go)
		{
			List<GameObject> list = new List<GameObject> { go };
			foreach (Transform child in go.transform.children) list.AddRange(Subtree(child.gameObject));
			return list;
		}

		static void Enable(GameObject g)
		{
			if (g.template || loading) return;
			bool first = !g.awake;
			g.awake = true;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
			{
				if (first) Call(b, "Awake");
				Call(b, "OnEnable");
			}
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (b == null) return;
			Call(b, "Awake");
			Call(b, "OnEnable");
		}

		internal static void SetActive(GameObject go, bool value, bool recursive)
		{
			List<GameObject> sub = Subtree(go);
			bool[] before = sub.Select(g => g.activeInHierarchy).ToArray();
			foreach (GameObject g in recursive ? sub : sub.Take(1)) g.activeSelf = value;
			for (int i = 0; i < sub.Count; i++)
			{
				bool now = sub[i].activeInHierarchy;
				if (now && !before[i]) Enable(sub[i]);
				if (!now && before[i]) foreach (MonoBehaviour b in sub[i].components.OfType<MonoBehaviour>()) b.routines.Clear();
			}
		}

		static void Kill(GameObject go)
		{
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			foreach (GameObject g in Subtree(go))
			{
				g.destroyed = true;
				foreach (Component c in g.components)
				{
					c.destroyed = true;
					if (c is MonoBehaviour) ((MonoBehaviour)c).routines.Clear();
				}
				scene.Remove(g);
			}
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Copy(source, null);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
			foreach (GameObject g in Subtree(copy)) if (!loading && g.activeInHierarchy) Enable(g);
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
		}

		static GameObject Copy(GameObject source, Transform parent)
		{
			GameObject g = new GameObject(source.name);
			g.tag = source.tag;
			g.activeSelf = source.activeSelf;
			g.transform.parent = parent;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1))
			{
				Component k = c.CopyTo(g);
				if (k is MonoBehaviour) { ((MonoBehaviour)k).routines = new List<Routine>(); ((MonoBehaviour)k).started = false; }
				if (k is Renderer) ((Renderer)k).material = new Material { shader = ((Renderer)c).material.shader };
			}
			foreach (Transform child in source.transform.children) Copy(child.gameObject, g.transform);
			return g;
		}

		internal static void Resume(MonoBehaviour b, Routine r)
		{
			object step = null;
			try
			{
				if (!r.body.MoveNext()) { b.routines.Remove(r); return; }
				step = r.body.Current;
			}
			catch (Exception e) { Fail(e); b.routines.Remove(r); return; }
			r.resumeAt = Time.time + (step is WaitForSeconds ? ((WaitForSeconds)step).seconds : 0);
			r.resumeFrame = frame + 1;
			if (!b.routines.Contains(r)) b.routines.Add(r);
		}

		// Calls a script's own method by name, as the engine sends its messages; an exception is
		// logged and the game goes on.
		internal static object Call(MonoBehaviour b, string name, params object[] args)
		{
			(Type, string, int) key = (b.GetType(), name, args.Length);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			try { return m == null ? null : m.Invoke(b, args); }
			catch (TargetInvocationException e) { Fail(e.InnerException); return null; }
		}

		static void Fail(Exception e)
		{
			errors.Add(e);
			Debug.Log("Exception: " + e);
		}

		// Each box's place and size are read once, and again after a trigger message, as only a
		// script run by one can move a box during the step.
		static void Triggers()
		{
			List<BoxCollider> boxes = All<BoxCollider>();
			HashSet<Collider> present = new HashSet<Collider>(boxes);
			contacts.RemoveWhere(c => !present.Contains(c.Item1) || !present.Contains(c.Item2));
			Vector3[] at = null, size = null;
			Action measure = () =>
			{
				at = boxes.Select(b => b.transform.position).ToArray();
				size = boxes.Select(b => Vector3.Scale(b.size, b.transform.lossyScale)).ToArray();
			};
			measure();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					(Collider, Collider) pair = (boxes[i], boxes[j]);
					if (Overlap(at[i] - at[j], size[i], size[j]))
					{
						if (contacts.Add(pair)) { Send(boxes[i], boxes[j], "OnTriggerEnter"); Send(boxes[j], boxes[i], "OnTriggerEnter"); measure(); }
					}
					else if (contacts.Remove(pair)) { Send(boxes[i], boxes[j], "OnTriggerExit"); Send(boxes[j], boxes[i], "OnTriggerExit"); measure(); }
				}
		}

		static bool Overlap(Vector3 d, Vector3 sa, Vector3 sb)
		{
			return Math.Abs(d.x) * 2 < Math.Abs(sa.x) + Math.Abs(sb.x)
				&& Math.Abs(d.y) * 2 < Math.Abs(sa.y) + Math.Abs(sb.y)
				&& Math.Abs(d.z) * 2 < Math.Abs(sa.z) + Math.Abs(sb.z);
		}

		static void Send(Collider to, Collider other, string message)
		{
			if (to.gameObject.destroyed) return;
			Deliver(to.gameObject, message, other);
		}

		// Calls the method on every behaviour of g that has it; one written as a coroutine runs on
		// as one, from frame to frame.
		internal static void Deliver(GameObject g, string name, params object[] args)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				if (Call(b, name, args) is IEnumerator routine) b.StartCoroutine(routine);
		}
	}
}
