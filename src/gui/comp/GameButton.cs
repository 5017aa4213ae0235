/*
 * A Unity UI button that sends its pointer events to a shared button system instead of handling
 * them itself, while the Execute methods reach the stock Button handling that the overrides
 * bypass. The system is fetched from UIEngine.Instance.Manager in Awake, or earlier on the first
 * SetObjectKey or CloseHint call. It is registered through InitBtn and released through DestroyBtn
 * in OnDestroy. Hint data and key changes are forwarded to the system, and enable and disable are
 * broadcast through the Signals bundle, which also holds the pointer signals.
 */
using Brirerix.gui.controls.btns;
using Brirerix.gui.controls.hints;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.systems;
using UnityEngine.UI.systems.btn;
using org.osflash.signals;
using Brirerix.gui.behaviours;

namespace Brirerix.gui.comp
{
    [AddComponentMenu("Game/GameButton")]
    [DisallowMultipleComponent]
    public class GameButton : Button, IKeyObject
    {
        /// <summary>
        /// Set only by Init and cleared in OnDestroy; members that can run before Awake call Init
        /// themselves.
        /// </summary>
        private IUIBtnSystem _btnSystem;

		public BtnSignals Signals = new BtnSignals();
    	public string Link;

        public bool IsRegisteredInLinkProvider { get; set; }
		private Brirerix.unityExt.CanvasMaterial _canvasMaterial;
        /// <summary>
        /// These properties only expose signals held by Signals, so assigning a new Signals object
        /// changes what they return.
        /// </summary>
        public Signal<PointerEventData> Enter { get { return Signals.GetEnterSignal; } }
        public Signal<PointerEventData> CurrentTargetClick { get { return Signals.GetCurrentTargetClick; } }
		public Signal<PointerEventData> Click { get { return Signals.GetClick; } }
        public Signal<PointerEventData> Exit { get { return Signals.GetExitSignal; } }
        public Signal<PointerEventData> Down { get { return Signals.GetDownSignal; } }
        public Signal<PointerEventData> Up { get { return Signals.GetUpSignal; } }
        public Signal Disabled { get { return Signals.GetDisableSignal; } }
        public Signal Enabled { get { return Signals.GetEnableSignal; } }

        [System.NonSerialized] public string SoundKey = "btn_click";

		public UIBehaviorHintTarget TmpHintBehavior;
		private HintData _hintData;

		public string GetObjectKey()
		{
			return Link;
		}

		public void SetObjectKey(string value)
		{
			// SetObjectKey can be called before Awake, so the system is fetched and the button
			// registered here first.
			if (_btnSystem == null)
			{
				Init();
			}

			// The key goes through the system rather than into Link, so GetObjectKey shows the new
			// value only if the system updates Link.
			_btnSystem.ChangeObjectKey(this, value);
		}

		public void CanvasMaterialEnabled(bool value)
		{
			if (_canvasMaterial != null)
			{
				_canvasMaterial.enabled = value;
			}
		}

		protected override void Awake()
		{
			base.Awake();

			// May be null, in which case CanvasMaterialEnabled does nothing.
			_canvasMaterial = gameObject.GetComponent<Brirerix.unityExt.CanvasMaterial>();

			// Init may already have run from SetObjectKey or CloseHint, and this check keeps
			// InitBtn from being called twice.
			if (_btnSystem == null) {
				Init();
			}
		}

        private void Init()
        {
            _btnSystem = UIEngine.Instance.Manager.BtnSystem;
            _btnSystem.InitBtn(this);
        }

        public virtual void Validate() { }

        public void AssertNotNull(Component beh, string behName)
        {
            if (beh == null)
            {
                UIComp.PrintAssert(behName, gameObject, this);
            }
        }

        public void AssertNotNull(GameObject beh, string behName)
        {
            if (beh == null)
            {
                UIComp.PrintAssert(behName, gameObject, this);
            }
        }

        /// <summary>
        /// Calls the base handler directly, because calling the override would route back into the
        /// system.
        /// </summary>
        public void EnterExecute(PointerEventData eventData)
        {
            base.OnPointerEnter(eventData);
        }

        public void ExitExecute(PointerEventData eventData)
        {
            base.OnPointerExit(eventData);
        }

        public void UpExecute(PointerEventData eventData)
        {
            base.OnPointerUp(eventData);
        }

        public void DownExecute(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
        }

        public void ClickExecute(PointerEventData eventData)
        {
            base.OnPointerClick(eventData);
        }

        /// <summary>
        /// Base handling is not run here, so the Button's own enter behaviour happens only if
        /// EnterExecute is called.
        /// </summary>
        public override void OnPointerEnter(PointerEventData eventData)
        {
            _btnSystem.PointerEnter(this, eventData);
        }

        public override void OnPointerExit(PointerEventData eventData)
        {
            _btnSystem.PointerExit(this, eventData);
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            _btnSystem.PointerUp(this, eventData);
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            _btnSystem.PointerDown(this, eventData);
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            _btnSystem.PointerClick(this, eventData);
        }

        protected override void OnDestroy()
        {
            // The null case covers a button that was never registered.
            if (_btnSystem != null)
            {
                _btnSystem.DestroyBtn(this);
            }

            _btnSystem = null;
            base.OnDestroy();
        }
        
        public HintData HintData
        {
            get { return _hintData; }
            set
            {
                _hintData = value;

                // Before Init the value is only stored, and Init does not push it to the system
                // later.
                if (_btnSystem == null) return;

                _btnSystem.UpdateHintData(this, _hintData);
            }
        }

        public void CloseHint()
        {
	        if (_btnSystem == null) {
	        	Init();
	        }

            _btnSystem.CloseHint(this);
        }

        protected override void OnDisable()
        {
            // Disable is dispatched before base teardown and enable after base setup, so listeners
            // run while the button is still set up.
            Signals.DispatchDisable();
            base.OnDisable();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            Signals.DispatchEnable();
        }
    }
}
