/*
 * Holds one UI view and moves it through the Init, Enabled, Disabled and Destroyed states. The
 * view is built from Prototype or handed in directly, and attached behaviors follow the mediator:
 * they are initialized with the view, enabled and disabled together with the enable and disable
 * hooks, and destroyed with it. Whether the GameObject is active is kept apart from this state,
 * through ChangeActive. Signals and promises are created on first access.
 */
using Brirerix.controller.behaviors;
using Brirerix.gui.core;
using Brirerix.gui.core.animations;
using Glib.utils;
using Mivotix.Di;
using org.osflash.signals;
using UnityEngine;

namespace Brirerix.gui.controls {
	/// <summary>
	/// Base of all UI mediators. Enable and Disable only record the state until the view is
	/// initialized; Initialize then applies it.
	/// </summary>
	public class UIMediator : IUIMediator {

		[Inject]
		public IInjector injector;

		[Inject]
		public KeyObjectProvider KeyObjectProvider;

		private UiMediatorState _state = UiMediatorState.Init;
		private readonly BooleanComposite _active = new BooleanComposite(true);
		private UIBehaviorControl _behaviors;
		private string _objectKey;
		private Promise _inited;
		private Signal _onEnabled;
		private Signal _onDisabled;
		private Promise _onDestroyed;
		private Signal _onVisibleChanged;

		public GameObject gameObject { get; private set; }
		public CompAnimatorUtil Animations { get; private set; }
		public UiMediatorState State => _state;
		public GameObject Prototype { get; set; }
		public bool IsInited { get; private set; }
		public bool IsIniting { get; set; }
		public bool IsRegisteredInLinkProvider { get; set; }
		public bool IsActive => _active.Value;

		public Promise Inited => _inited ?? (_inited = new Promise());
		public Signal OnEnabled => _onEnabled ?? (_onEnabled = new Signal());
		public Signal OnDisabled => _onDisabled ?? (_onDisabled = new Signal());
		public Promise OnDestroyed => _onDestroyed ?? (_onDestroyed = new Promise());
		public Signal OnVisibleChanged => _onVisibleChanged ?? (_onVisibleChanged = new Signal());

		private UIBehaviorControl behaviors => _behaviors ?? (_behaviors = new UIBehaviorControl(this));

		/// <summary>
		/// Builds the view as a copy of Prototype under parent.
		/// </summary>
		public void Initialize(Transform parent = null) {
			// When the mediator is already initialized or has no Prototype, nothing is built and
			// Inited is not dispatched from here.
			if (IsInited || Prototype == null) {
				return;
			}
			GameObject view = Object.Instantiate(Prototype, parent);
			// Prototypes are usually kept inactive as templates.
			if (!view.activeSelf) {
				view.SetActive(true);
			}
			Initialize(view, parent);
		}

		public void Initialize(Component view, Transform parent = null) {
			Initialize(view.gameObject, parent);
		}

		public virtual void Initialize(GameObject view, Transform parent = null) {
			// A destroyed mediator is never given a view, and a second call cannot replace the
			// first view.
			if (IsInited || _state == UiMediatorState.Destroyed) {
				return;
			}
			gameObject = view;
			if (parent != null && view.transform.parent != parent) {
				// With worldPositionStays false, the view keeps its local layout values under the
				// new parent.
				view.transform.SetParent(parent, false);
			}
			Animations = view.GetComponent<CompAnimatorUtil>();
			init();
			// IsInited is set after init() but before the behaviors start and before
			// onStateEnabled, so init() sees false and the later hooks see true.
			IsInited = true;
			IsIniting = false;
			behaviors.InitBehaviors();
			// A hide requested through ChangeActive before the view existed takes effect here.
			if (!_active.Value) {
				gameObject.SetActive(false);
			}
			// The state asked for before the view existed is applied now.
			if (_state == UiMediatorState.Enabled) {
				onStateEnabled();
			} else if (_state == UiMediatorState.Init) {
				// A mediator that was never enabled moves to Disabled, so a later Disable does
				// nothing and a later Enable runs onStateEnabled.
				_state = UiMediatorState.Disabled;
			}
			Inited.dispatch();
		}

		protected virtual void init() {
		}

		public void Enable() {
			if (_state == UiMediatorState.Enabled || _state == UiMediatorState.Destroyed) {
				return;
			}
			_state = UiMediatorState.Enabled;
			// Before initialization only the state is stored, and Initialize runs onStateEnabled
			// later.
			if (IsInited) {
				onStateEnabled();
			}
		}

		protected virtual void onStateEnabled() {
			behaviors.EnableBehaviors();
			enable();
			OnEnabled.dispatch();
		}

		protected virtual void enable() {
		}

		public void Disable() {
			if (_state == UiMediatorState.Disabled || _state == UiMediatorState.Destroyed) {
				return;
			}
			bool wasEnabled = _state == UiMediatorState.Enabled;
			_state = UiMediatorState.Disabled;
			// The disable hooks run only when leaving Enabled on a built view, so disable() never
			// runs without a matching enable().
			if (IsInited && wasEnabled) {
				disable();
				behaviors.DisableBehaviors();
				OnDisabled.dispatch();
			}
		}

		protected virtual void disable() {
		}

		public virtual void Destroy(bool destroyGameObject = true) {
			if (_state == UiMediatorState.Destroyed) {
				return;
			}
			// Disable runs first, so disable() and the behavior teardown happen before the
			// behaviors are destroyed.
			Disable();
			behaviors.DestroyBehaviors();
			if (IsRegisteredInLinkProvider) {
				KeyObjectProvider.Unregister(this);
			}
			// The state becomes Destroyed only after Disable, because Disable returns at once for
			// a destroyed mediator and would skip its hooks.
			_state = UiMediatorState.Destroyed;
			IsIniting = false;
			if (destroyGameObject && gameObject != null) {
				Object.Destroy(gameObject);
			}
			OnDestroyed.dispatch();
		}

		public virtual void ResetAnimations() {
			if (Animations != null) {
				Animations.ResetToDefault();
			}
		}

		/// <summary>
		/// The view is active only while no key asks for it to be hidden; OnVisibleChanged tells
		/// when that flips.
		/// </summary>
		public void ChangeActive(bool value, string key = "native") {
			bool changed = _active.SetValue(key, value);
			// The GameObject is synced even when nothing changed, which brings a view built
			// earlier back in line with the stored flag.
			if (gameObject != null && gameObject.activeSelf != _active.Value) {
				gameObject.SetActive(_active.Value);
			}
			if (changed) {
				// The field is read instead of the property, so no signal is created when nobody
				// has subscribed.
				_onVisibleChanged?.dispatch();
			}
		}

		/// <summary>
		/// The plain mediator holds no data; typed mediators override this.
		/// </summary>
		public virtual void AcceptData(object data) {
		}

		public T GetBehavior<T>() where T : CustomBehavior {
			return behaviors.GetBehavior<T>();
		}

		public void AddBehavior(CustomBehavior behavior) {
			behaviors.AddBehavior(behavior);
		}

		public void RemoveBehavior(CustomBehavior behavior) {
			behaviors.RemoveBehavior(behavior);
		}

		public void DestroyBehavior(CustomBehavior behavior) {
			behaviors.DestroyBehavior(behavior);
		}

		public string GetObjectKey() {
			return _objectKey;
		}

		/// <summary>
		/// The mediator is found by its key (KeyObjectProvider), as a GameButton is by its link.
		/// </summary>
		public virtual void SetObjectKey(string value) {
			// The mediator is unregistered first so it is not left under its old key.
			if (IsRegisteredInLinkProvider) {
				KeyObjectProvider.Unregister(this);
			}
			_objectKey = value;
			KeyObjectProvider?.Register(this);
		}
	}
}
