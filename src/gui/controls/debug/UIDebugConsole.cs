/*
 * A mediator for the in-game debug console: it shows the captured log in a list and passes typed
 * text to ConsoleCommands. While enabled it listens to DebugLogController's LogAdded and Clear
 * signals, the per-frame Update signal and the submit button, and disable removes the same four
 * listeners. Enable reloads the list from the stored log, so messages logged while the console was
 * hidden still appear.
 */
using System.Collections.Generic;
using Brirerix.gui.comp.debug;
using Brirerix.gui.comp.list;
using Brirerix.gui.controls.lists;
using Brirerix.gui.utils;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Linq;
using Brirerix.utils;
using Brirerix.app;
using Mivotix.Di;

namespace Brirerix.gui.controls.debug {
	public class UIDebugConsole:UiMediatorComposite<int,CompDebugConsole>{
		[Inject] public UIBuilder Builder;
		[Inject] public AppSignals AppSignals;
		[Inject] public ConsoleCommands ConsoleCommands;
		
		private UiListView<DebugLogData, CompDebugLogItem, CompListView> _list;

		protected override void init() {
			base.init();
			_list = Builder.BuildViewList<DebugLogData, CompDebugLogItem, UIDebugLog>(View.List, this);
			_list.View.AllowDifferentSize = true;
			_list.View.Selection.OnSelectSignal.add(onItemSelected);

		}

		/// <summary>
		/// Selecting an entry makes the list measure item sizes again, since entries may differ in
		/// height.
		/// </summary>
		private void onItemSelected(int dataIndex) {
			_list.View.ValidateItemsSize();
		}

		protected override void disable() {
			DebugLogController.LogAdded.remove(onLogChanged);
			AppSignals.Update.remove(onUpdate);
			DebugLogController.Clear.remove(onClear);
			View.SubmitBtn.Click.remove(onSubmitBtnClick);
			base.disable();
		}

		private void onClear() {
			_list.Data= DebugLogController.Logs.ToList();
		}

		private void onLogChanged(DebugLogData log) {
			_list.Data.Add(log);
			// The view refreshes only while there are fewer than 10 entries, or while the previous
			// last entry (index Count-2) still has a renderer. For example, with 50 entries and no
			// renderer at index 48, the new entry is stored but not redrawn.
			if (_list.Data.Count < 10 || _list.View.GetRenderer(_list.Data.Count-2) != null) {
				_list.View.Refresh(false, false);
			}
		}
		
		

		protected override void enable() {
			base.enable();
			DebugLogController.Clear.add(onClear);
			AppSignals.Update.add(onUpdate);
			DebugLogController.LogAdded.add(onLogChanged);
			// The list gets a copy because onLogChanged appends each new entry itself. Sharing the
			// static list, which HandleUnityLog already appends to, would add every message twice.
			_list.Data = DebugLogController.Logs.ToList();
			View.SubmitBtn.Click.add(onSubmitBtnClick);
		}

		private void onSubmitBtnClick(PointerEventData obj) {
			SendCommand();
		}

		private void onUpdate() {
			// Only the keypad Enter key is polled here; the submit button is the other way to
			// send.
			if (Input.GetKeyDown(KeyCode.KeypadEnter)) {
				SendCommand();
			}
		}

		private void SendCommand() {
			// Empty input is skipped, and the input text is left in place after sending.
			if(!string.IsNullOrEmpty(View.Input.text))
			ConsoleCommands.FireCommand(View.Input.text);
		}
	}
}
