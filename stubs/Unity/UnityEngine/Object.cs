// Stands in for the Unity engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int _nextId;
		[NonSerialized] int _id = ++_nextId;
		[NonSerialized] internal string _name;
		[NonSerialized] internal bool destroyed, destroyPending;

		public string name
		{
			get { return this is Component c && c.gameObject is GameObject g && !ReferenceEquals(g, this) ? g.name : _name; }
			set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else _name = value; }
		}
		public int GetInstanceID() => _id;
		public override string ToString() => (name ?? "") + " (" + GetType().FullName + ")";
		public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
		public override int GetHashCode() => _id;

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);

		public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, null);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false, null);
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent, worldPositionStays, null);

		static Object Clone(Object original, Transform parent, bool worldStays, Tuple<Vector3, Quaternion> placed)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				Object copy;
				if (original is Material m) copy = new Material(m);
				else
				{
					try { copy = (Object)Activator.CreateInstance(original.GetType(), true); }
					catch (MissingMethodException) { copy = (Object)original.MemberwiseClone(); copy._id = ++_nextId; }
					CopyFields(original, copy, new Dictionary<Object, Object>());
				}
				copy.name = original.name + "(Clone)";
				if (copy is ScriptableObject) { Messages.Send(copy, "Awake"); Messages.Send(copy, "OnEnable"); }
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			GameObject clone = source.CopyTree(map);
			clone.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> p in map) if (p.Key is Component) CopyFields(p.Key, p.Value, map);
			if (placed != null) { clone.transform.position = placed.Item1; clone.transform.rotation = placed.Item2; }
			if (parent != null) clone.transform.SetParent(parent, worldStays && placed == null);
			clone.RefreshTree();
			return original is GameObject ? clone : map[original];
		}

		// A copy holds what Unity serializes: public or [SerializeField] fields of the scripts, every field of the engine's
		// own components; references into the copied tree point to the copies.
		internal static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f, t.Assembly == typeof(Object).Assembly)) f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static bool Serialized(FieldInfo f, bool engine) =>
			!f.IsInitOnly && !f.IsNotSerialized && (engine || f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Copyable(f.FieldType);

		// The kinds of value Unity serializes; a field of another kind keeps what the new object's initializer gave it.
		static bool Copyable(Type t) => t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
			|| (t.IsArray ? Copyable(t.GetElementType())
			: t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? Copyable(t.GetGenericArguments()[0])
			: t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly);

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
			Type t = v.GetType();
			if (v is Array a)
			{
				Array b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(CopyValue(a.GetValue(i), map), i);
				return b;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList b = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) b.Add(CopyValue(e, map));
				return b;
			}
			object copy;
			try { copy = Activator.CreateInstance(t, true); }
			catch (MissingMethodException) { copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
			bool engine = t.Assembly == typeof(Object).Assembly;
			for (Type k = t; k != null && k != typeof(object); k = k.BaseType)
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f, engine)) f.SetValue(copy, CopyValue(f.GetValue(v), map));
			return copy;
		}

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t)
		{
			if (!obj) return;
			if (t > 0f) { Player.Delay(t, () => Destroy(obj)); return; }
			if (obj.destroyPending) return;
			obj.destroyPending = true;
			Player.PendingDestroy.Add(obj);
		}
		public static void DestroyImmediate(Object obj) => DestroyImmediate(obj, false);
		/// <summary>
		/// allowDestroyingAssets is ignored in this stub, so an asset is destroyed like any other
		/// object; Unity refuses to destroy an asset unless it is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (!obj) return;
			obj.destroyPending = true;
			obj.DestroyNow();
		}
		internal virtual void DestroyNow() { destroyed = true; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (g != null) g.transform.root.gameObject.MoveToScene(SceneManagement.SceneManager.DontDestroyScene);
		}
	}
}
