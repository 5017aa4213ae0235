// Stands in for the Unity engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform _parent;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		internal Vector3 _localPosition;
		// Where the local position comes from: a RectTransform derives it from its anchors.
		internal virtual Vector3 LocalPos { get { return _localPosition; } set { _localPosition = value; } }
		internal Quaternion _localRotation = Quaternion.identity;
		internal Vector3 _localScale = Vector3.one;

		internal Transform() { }

		internal void CopyTo(Transform t)
		{
			t._go = _go; t._parent = _parent; t.children = children;
			t.LocalPos = LocalPos; t._localRotation = _localRotation; t._localScale = _localScale;
			if (_parent != null) _parent.children[_parent.children.IndexOf(this)] = t;
			foreach (Transform c in children) c._parent = t;
		}

		public Vector3 localPosition { get { return LocalPos; } set { LocalPos = value; } }
		public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }
		public Vector3 localEulerAngles { get { return _localRotation.eulerAngles; } set { _localRotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return _parent == null ? LocalPos : _parent.TransformPoint(LocalPos); }
			set { LocalPos = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
			set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		/// <summary>
		/// lossyScale here multiplies the scales axis by axis and ignores rotation, whereas Unity
		/// derives it from the world matrix, so the two differ under a rotated parent with uneven
		/// scale.
		/// </summary>
		public Vector3 lossyScale => _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale);

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = LocalPos + _localRotation * Vector3.Scale(_localScale, p);
			return _parent == null ? local : _parent.TransformPoint(local);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (_parent != null) p = _parent.InverseTransformPoint(p);
			return Vector3.Scale(Inv(_localScale), Quaternion.Inverse(_localRotation) * (p - LocalPos));
		}
		static Vector3 Inv(Vector3 s) => new Vector3(s.x == 0 ? 0 : 1 / s.x, s.y == 0 ? 0 : 1 / s.y, s.z == 0 ? 0 : 1 / s.z);

		public Transform parent { get { return _parent; } set { SetParent(value, true); } }
		public Transform root => _parent == null ? this : _parent.root;
		public int childCount => children.Count;

		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == _parent || destroyed) return;
			for (Transform t = p; t != null; t = t._parent) if (t == this) { Debug.LogError("SetParent: a transform cannot be its own ancestor"); return; }
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			_parent?.children.Remove(this);
			_parent = p;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				position = pos; rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				_localScale = Vector3.Scale(scale, Inv(ps));
			}
			if (p != null) _go.MoveToScene(p._go._scene);
			else if (!_go._scene.IsValid()) _go.MoveToScene(SceneManagement.SceneManager.SceneForNew);
			_go.RefreshTree();
		}

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
			return children[index];
		}
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public int GetSiblingIndex() => _parent == null ? _go.RootIndex() : _parent.children.IndexOf(this);
		public void SetSiblingIndex(int index)
		{
			// A transform without a parent keeps its place in this stub, while Unity also reorders
			// root objects within their scene.
			if (_parent == null) return;
			List<Transform> l = _parent.children;
			l.Remove(this);
			l.Insert(Mathf.Clamp(index, 0, l.Count), this);
		}

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}
}
