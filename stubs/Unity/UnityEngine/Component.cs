// Stands in for the Unity engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal GameObject _go;

		public GameObject gameObject => _go;
		public Transform transform => _go?.transform;

		public T GetComponent<T>() => _go.GetComponent<T>();
		public T[] GetComponents<T>() => _go.GetComponents<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive) => _go.GetComponentsInChildren<T>(includeInactive);
		public T[] GetComponentsInParent<T>(bool includeInactive) => _go.GetComponentsInParent<T>(includeInactive);

		// Runs the engine's reaction to the owner's activation or to enabling.
		internal virtual void RefreshState() { }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			if (this is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); destroyPending = false; return; }
			OnRemoved();
			destroyed = true;
			_go?.components.Remove(this);
		}
		internal virtual void OnRemoved() { }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		[NonSerialized] internal bool awoken, onEnabled, started;

		public bool enabled
		{
			get { return _enabled; }
			set { if (_enabled == value) return; _enabled = value; if (_go != null) RefreshState(); }
		}
		public bool isActiveAndEnabled => onEnabled;

		internal override void RefreshState()
		{
			if (destroyed || _go == null) return;
			bool active = _go.activeInHierarchy;
			if (active && !awoken) { awoken = true; Awoken(); if (destroyed || _go.destroyed) return; active = _go.activeInHierarchy; }
			bool on = active && _enabled && !destroyPending;
			if (on == onEnabled) return;
			onEnabled = on;
			if (on) { Player.Enlist(this); Messages.Send(this, "OnEnable"); }
			else Messages.Send(this, "OnDisable");
		}
		internal virtual void Awoken() => Messages.Send(this, "Awake");

		internal override void OnRemoved()
		{
			if (onEnabled) { onEnabled = false; Messages.Send(this, "OnDisable"); }
			if (awoken) Messages.Send(this, "OnDestroy");
		}
	}
}
