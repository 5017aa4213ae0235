// Stands in for the Unity engine.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> All = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool _active = true;
		internal Scene _scene;

		public Transform transform { get; private set; }
		public GameObject gameObject => this;
		/// <summary>
		/// Any string is accepted here. Unity throws a UnityException when the tag is not defined
		/// in the project's tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		/// <summary>
		/// Any int is stored here. Unity logs an error and keeps the object in one layer in the
		/// range 0 to 31.
		/// </summary>
		public int layer { get; set; }

		public GameObject(string name) : this(name, Type.EmptyTypes) { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Register(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
			foreach (Type t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}
		GameObject(bool bare) { }

		void Register(Transform t)
		{
			_scene = SceneManager.SceneForNew;
			All.Add(this);
			t._go = this;
			components.Add(t);
			transform = t;
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			var g = new GameObject(type.ToString(), typeof(MeshFilter), typeof(MeshRenderer));
			g.GetComponent<MeshFilter>().mesh = new Mesh { name = type.ToString() };
			// Capsule and Cylinder get a MeshCollider here, where Unity gives both a
			// CapsuleCollider; the mesh is an empty one that carries only the primitive's name.
			g.AddComponent(type == PrimitiveType.Cube ? typeof(BoxCollider) : type == PrimitiveType.Sphere ? typeof(SphereCollider) : typeof(MeshCollider));
			return g;
		}

		internal int RootIndex()
		{
			int i = 0;
			foreach (GameObject g in All) { if (g == this) return i; if (g.transform._parent == null && g._scene.handle == _scene.handle) i++; }
			return -1;
		}

		public bool activeSelf => _active;
		public bool activeInHierarchy => _active && !destroyed && _scene.handle != 0 && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (_active == value || destroyed) return;
			_active = value;
			RefreshTree();
		}

		internal void RefreshTree()
		{
			foreach (Component c in components.ToArray()) if (!c.destroyed) c.RefreshState();
			foreach (Transform child in transform.children.ToArray()) child.gameObject.RefreshTree();
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
			if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type)) { Debug.LogError("AddComponent: cannot add a component of type " + type.Name); return null; }
			if (typeof(Transform).IsAssignableFrom(type))
			{
				if (type.IsInstanceOfType(transform)) return null;
				var rt = new RectTransform();
				transform.CopyTo(rt);
				components[components.IndexOf(transform)] = rt;
				transform.destroyed = true;
				transform = rt;
				return rt;
			}
			if (type.IsDefined(typeof(DisallowMultipleComponent), true) && GetComponent(type) != null) return null;
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (r.m_Type0 != null && GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			c._go = this;
			components.Add(c);
			c.RefreshState();
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>() { var l = new List<T>(); GetComponents(l); return l.ToArray(); }
		public void GetComponents<T>(List<T> results)
		{
			results.Clear();
			foreach (Component c in components) if (!c.destroyed && c is T t) results.Add(t);
		}

		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return default(T);
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>(includeInactive);
				if (found != null) return found;
			}
			return default(T);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); GetComponentsInChildren(includeInactive, l); return l.ToArray(); }
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
		{
			results.Clear();
			Collect(includeInactive, results);
		}
		void Collect<T>(bool includeInactive, List<T> results)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in components) if (!c.destroyed && c is T t) results.Add(t);
			foreach (Transform child in transform.children) child.gameObject.Collect(includeInactive, results);
		}

		public T[] GetComponentsInParent<T>(bool includeInactive = false)
		{
			var l = new List<T>();
			for (Transform t = transform; t != null; t = t.parent)
				if (includeInactive || t.gameObject.activeInHierarchy) foreach (Component c in t.gameObject.components) if (!c.destroyed && c is T x) l.Add(x);
			return l.ToArray();
		}

		internal void MoveToScene(Scene s)
		{
			_scene = s;
			foreach (Transform child in transform.children) child.gameObject.MoveToScene(s);
		}

		// Copies this object with its children and components; nothing of the copy is awake yet.
		internal GameObject CopyTree(Dictionary<Object, Object> map)
		{
			var g = new GameObject(true) { _name = _name, _active = _active, tag = tag, layer = layer };
			map[this] = g;
			foreach (Component c in components)
			{
				if (c.destroyed) continue;
				var k = (Component)Activator.CreateInstance(c.GetType(), true);
				k._go = g;
				map[c] = k;
				if (k is Transform t) g.Register(t); else g.components.Add(k);
			}
			foreach (Transform child in transform.children)
			{
				GameObject cg = child.gameObject.CopyTree(map);
				cg.transform._parent = g.transform;
				g.transform.children.Add(cg.transform);
			}
			return g;
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			if (transform.parent != null) transform.parent.children.Remove(transform);
			transform._parent = null;
			TearDown();
		}
		void TearDown()
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.TearDown();
			foreach (Component c in components.ToArray()) if (!(c is Transform)) c.DestroyNow();
			destroyed = true;
			transform.destroyed = true;
			All.Remove(this);
		}
	}
}
