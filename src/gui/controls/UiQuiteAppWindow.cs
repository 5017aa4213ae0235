/*
 * Exit confirmation window whose data is the action to run when the user confirms. Init sets the
 * button object keys, the localized header and button texts, and closing by stage click. Enable
 * and disable add and remove the click handlers and register the button keys with the interactive
 * system in matching pairs.
 */
using System;
using Brirerix.unityExt;
using Brirerix.gui.comp;
using Brirerix.gui.utils;
using Brirerix.gui.core;
using Mivotix.Di;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls {
	public class UiQuiteAppWindow : UiRootMediator<Action, CompExitWindow> {

		[Inject]
		public UIBehaviorBuilder UIBehaviorBuilder;

		[Inject]
		public UIInteractiveSystem InteractiveSystem;

		protected override void init() {
			base.init();

			View.Cancel.SetObjectKey("UIQuiteAppWindow._cancel");
			View.Ok.SetObjectKey("UIQuiteAppWindow._ok");

			UIBehaviorBuilder.BuildCloseByStageClick(this);

			if (View.BtnClose != null) {
				View.BtnClose.SetObjectKey("UiAlarmWindow._closeBtn");
			}

			View.Header.SetTextLink("WindowAppExit.Header", "UI");

			View.Ok.LocalizeText.SetTextLink("WindowAlarm.BtnOk", "UI");
			View.Cancel.LocalizeText.SetTextLink("WindowAlarm.BtnCancel", "UI");
		}

		protected override void enable() {
			base.enable();
			View.Ok.Click.add(onOkClick);
			View.Cancel.Click.add(onCancelClick);

			InteractiveSystem.AddInteractive(View.Cancel.GetObjectKey());
			InteractiveSystem.AddInteractive(View.Ok.GetObjectKey());

			if (View.BtnClose != null) {
				InteractiveSystem.AddInteractive(View.BtnClose.GetObjectKey());
			}
		}

		protected override void disable() {
			// Handlers and keys are removed before base.disable, the reverse of the order used in
			// enable.
			View.Ok.Click.remove(onOkClick);
			View.Cancel.Click.remove(onCancelClick);

			InteractiveSystem.RemoveInteractive(View.Cancel.GetObjectKey());
			InteractiveSystem.RemoveInteractive(View.Ok.GetObjectKey());

			if (View.BtnClose != null) {
				InteractiveSystem.RemoveInteractive(View.BtnClose.GetObjectKey());
			}

			base.disable();
		}

		private void onOkClick(PointerEventData pointerEventData) {
			// Clicks are ignored while any window animation is running.
			if (Animations != null && Animations.InAnimation()) {
				return;
			}
			// The action runs before the window closes; a null action just closes it.
			Action okAction = Data;
			okAction?.Invoke();

			Close();
		}

		private void onCancelClick(PointerEventData pointerEventData) {
			if (Animations != null && Animations.InAnimation()) {
				return;
			}
			Close();
		}
	}
}
