// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour (messages and coroutines), Transform, ScriptableObject and Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName = string.Empty;
		internal bool destroyed;
		internal bool destroyPending;

		public virtual string name { get { return objName; } set { objName = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); if (an || bn) return an && bn; return ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object o)
		{
			if (IsNull(o)) return;
			o.destroyPending = true;
			Engine.destroyQueue.Add(o);
		}

		/// <summary>
		/// Only a GameObject can be copied here; any other Object fails the cast, while Unity's
		/// Instantiate also copies a component with its object.
		/// </summary>
		public static Object Instantiate(Object original) { return Cloner.Clone((GameObject)original); }

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject g in Engine.scene) foreach (Component c in g.components) if (c is T && g.activeInHierarchy) return (T)(Object)c;
			return null;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// No OnEnable or OnDisable messages are sent, unlike Unity; the change only matters at the
		/// next broadcast.
		/// </summary>
		public void SetActive(bool value) { active = value; }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		public Component GetComponent(Type t)
		{
			foreach (Component c in components) if (t.IsInstanceOfType(c) && !c.destroyPending) return c;
			return null;
		}

		public Component GetComponent(string typeName)
		{
			foreach (Component c in components) if (c.GetType().Name == typeName) return c;
			return null;
		}

		public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }

		public T GetComponentInParent<T>() where T : class
		{
			for (Transform t = transform; t != null; t = t.parent) { T c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>(GetComponents<T>());
			foreach (Transform child in transform) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type t)
		{
			// The new component gets no Awake until the next frame's start pass, where Unity calls
			// Awake inside AddComponent.
			Component c = (Component)Activator.CreateInstance(t);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

	}

	public class Component : Object
	{
		GameObject owner;
		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return owner.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal string methodName;
		internal float waitUntil;
		internal object waitingOn;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			// A name with no such method makes m null and this line throw, where Unity only logs
			// that the coroutine couldn't be started.
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			return Begin((IEnumerator)m.Invoke(this, args), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines) if (c.methodName == methodName) c.done = true;
		}

		Coroutine Begin(IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { routine = routine, methodName = methodName };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal void Step(Coroutine c)
		{
			if (c.done) return;
			if (c.waitingOn is WWW && !((WWW)c.waitingOn).isDone) return;
			if (Time.time < c.waitUntil) return;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Engine.LogException(e); more = false; }
			if (!more) { c.done = true; return; }
			object y = c.routine.Current;
			c.waitingOn = y;
			// Only WaitForSeconds and WWW hold a routine back; yielding a Coroutine resumes it
			// next frame, whereas Unity waits for that coroutine to finish.
			c.waitUntil = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : 0;
		}

		internal void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray()) Step(c);
			coroutines.RemoveAll(c => c.done);
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position; Quaternion r = rotation; Vector3 s = lossyScale;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p; rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
		}

		static float Div(float a, float b) { return b == 0 ? a : a / b; }

		public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(Div(l.x, s.x), Div(l.y, s.y), Div(l.z, s.z));
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }

		public Transform FindChild(string childName)
		{
			foreach (Transform c in children) if (c.gameObject.name == childName) return c;
			return null;
		}

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(string className)
		{
			Type t = Engine.FindType(className);
			if (t != null && typeof(ScriptableObject).IsAssignableFrom(t)) return (ScriptableObject)Activator.CreateInstance(t);
			return null;
		}
	}

	public static class Resources
	{
		static Dictionary<string, Object> registry = new Dictionary<string, Object>();

		// The host registers each prefab under its path; the prefab leaves the scene and becomes an asset.
		public static void Register(string path, GameObject prefab)
		{
			MarkAsset(prefab);
			registry[path] = prefab;
		}

		static void MarkAsset(GameObject g)
		{
			Engine.scene.Remove(g);
			foreach (Transform c in g.transform.children) MarkAsset(c.gameObject);
		}

		public static Object Load(string path)
		{
			Object o;
			return registry.TryGetValue(path, out o) ? o : null;
		}
	}

	// Instantiate's copy: every component with its field values, the children, and references
	// inside the original pointing to their copies.
	static class Cloner
	{
		public static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(original, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			return copy;
		}

		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject c = new GameObject(parent == null ? g.name + "(Clone)" : g.name);
			c.tag = g.tag;
			c.layer = g.layer;
			c.SetActive(g.activeSelf);
			map[g] = c;
			map[g.transform] = c.transform;
			if (parent != null) c.transform.parent = parent;
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localRotation = g.transform.localRotation;
			c.transform.localScale = g.transform.localScale;
			for (int i = 1; i < g.components.Count; i++) map[g.components[i]] = c.AddComponent(g.components[i].GetType());
			foreach (Transform child in g.transform.children.ToList()) CopyTree(child.gameObject, c.transform, map);
			return c;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Every instance field is copied, private ones included, while Unity's
					// Instantiate copies only serialized fields and leaves the rest as a new
					// instance has them.
					if (f.Name == "coroutines" || f.Name == "started") continue;
					f.SetValue(to, Map(f.GetValue(from), map));
				}
		}

		static object Map(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (o != null && map.ContainsKey(o)) return map[o];
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Map(a.GetValue(i), map), i);
				return a;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				IList l = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) l.Add(Map(e, map));
				return l;
			}
			return v;
		}
	}
}
