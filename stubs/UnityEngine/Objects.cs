// Stand-in for the Unity engine (not the engine itself): objects, components, transforms and
// behaviours, with only the members the game's scripts call. Host.cs runs their lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		// A destroyed object reads as false, as in the engine.
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public static Object Instantiate(Object original) { return Host.Clone(original, null, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Clone(original, position, rotation);
		}

		// Removes a GameObject at the end of the frame; null is harmless.
		public static void Destroy(Object obj)
		{
			// The cast means a component passed here throws, unlike Unity, which removes just that
			// component.
			if (obj) Host.doomed.Add((GameObject)obj);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool awake;
		internal bool template;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.scene.Add(this);
		}

		public bool active { get { return activeInHierarchy; } set { Host.SetActive(this, value, false); } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActiveRecursively(bool state) { Host.SetActive(this, state, true); }

		// Finds an active object by name.
		public static GameObject Find(string name)
		{
			// A name with slashes is matched as a whole here, unlike Unity, which reads it as a
			// path through the hierarchy.
			return Host.scene.Find(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws.
			return Host.scene.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }

		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }

		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy) return null;
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null) found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			if (!Host.loading && awake && activeInHierarchy) Host.Wake(component as MonoBehaviour);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		// Calls the method on every behaviour of this object that has it, as a button's message does.
		public void SendMessage(string methodName) { Host.Deliver(this, methodName); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Camera camera { get { return gameObject.camera; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			owner.Attach(copy);
			return copy;
		}
	}

	public class Transform : Component
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		internal Quaternion localRotation { get { return localRot; } set { localRot = value; } }

		// Keeps the world position and rotation, as the engine does.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		internal Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return _parent == null ? localPos : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPos); }
			set
			{
				if (_parent == null) { localPos = value; return; }
				Vector3 v = Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
				Vector3 s = _parent.lossyScale;
				localPos = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRot : _parent.rotation * localRot; }
			set { localRot = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
		public int childCount { get { return children.Count; } }

		public Transform FindChild(string name) { return children.Find(c => c.gameObject.name == name); }

		public void Rotate(float x, float y, float z) { localRot = localRot * Quaternion.Euler(x, y, z); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub: setting it calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Host.Routine> routines = new List<Host.Routine>();

		// Runs to the first yield at once, then on from frame to frame.
		public void StartCoroutine(IEnumerator routine) { Host.Resume(this, new Host.Routine { body = routine }); }

		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Host.Call(this, methodName)); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class ExecuteInEditMode : Attribute { }

	/// <summary>
	/// The type is ignored here, so AddComponent adds no required component, unlike Unity, which
	/// adds it.
	/// </summary>
	public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
