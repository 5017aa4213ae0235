/*
 * Base for top-level windows opened through the root manager and described by a UIRootData. On
 * init the root supplies the data and position, and on enable a modal root sets the main game
 * mode. Close asks the manager to close by the root's unique key. A close can also be scheduled on
 * the app coroutine container; it is cancelled on enable, on BeforeClose and when a new delay is
 * set.
 */
using System;
using System.Collections;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.gameModes;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls {
    
    
    public class UiRootMediator<TData, TView> : UiMediatorComposite<TData, TView>, IUiRootMediator where TView : comp.CompRoot {

		[Inject]
		public IUIRootManager ui;

		[Inject]
		public AppContext AppContext;
		
		[Inject]
		public UIBuilder UIBuilder;

		[Inject]
        public IGameModeManager GameModeManager;

		private UIRootData _root;

		public UIRootData Root {
			get {
				return _root;
			}
			set {
				_root = value;
				// AcceptData applies the type check, then either runs dataChanged or flags it for
				// the next enable.
				if (Root.Data != null) {
					this.AcceptData(Root.Data);
				}
			}
		}

		protected override void enable() {
			base.enable();
			cancelDelayClose();
			if (View.BtnClose != null) {
				View.BtnClose.Click.add(onCloseClick);
			}
            if(Root.IsModal)
				GameModeManager.Set(GameModeId.Main);
		}

		protected override void disable() {

			if (View.BtnClose != null) {
				View.BtnClose.Click.remove(onCloseClick);
			}

			base.disable();
		}
		
		/// <summary>
		/// Используется для автозакрытия (баги, действия по времени).
		/// </summary>
		protected void Close(float delay) {
			// Any earlier timer is cancelled first, so only one delayed close is pending; e.g.
			// delay 2.5 waits 2.5 seconds, while 0 or less closes at once.
			cancelDelayClose();
			if (delay <= 0) {
				Close();
			}
			else {
				_closeCoroutine = this.AppContext.CoroutineContainer.StartCoroutine(delayClose(delay));
			}
		}

		private Coroutine _closeCoroutine;
		private IEnumerator delayClose(float delay) {
			yield return new WaitForSeconds(delay);
			Close();
		}

		private void cancelDelayClose() {
			if (_closeCoroutine != null) {
				this.AppContext.CoroutineContainer.StopCoroutine(_closeCoroutine);
				_closeCoroutine = null;
			}
		}

		protected void Close() {
			if (Root != null) {
				ui.Close(Root.UniKey);
			}
		}
		public virtual void BeforeClose() {
			cancelDelayClose();
		}

		public comp.GameButton CloseBtn => View != null ? View.BtnClose : null;

		public string CloseKey {
			get {
				return View != null && View.BtnClose != null ? View.BtnClose.GetObjectKey() : null;
			}
		}

		protected virtual void onCloseClick(PointerEventData pointerEventData) {
			Close();
		}

		protected override void init() {
			base.init();

			if (View.OverrideCanvas != null) {
				View.OverrideCanvas.worldCamera = this.AppContext.WorldCamera;
			}

			if (Root.Data != null) {
				this.AcceptData(Root.Data);
			}

			// A zero position counts as unset and leaves the view where it is.
			if (Root.Position != Vector3.zero) {
				View.gameObject.transform.position = Root.Position;
			}

			// With addOnce, the root dispatches its inited event only for the first Inited signal.
			this.Inited.addOnce(this.onInitComplete);
		}

		private void onInitComplete() {
			this.Root.DispatchInited();
		}
	}
}
