/*
 * Handles a click on a box slot. For a free or locked slot it closes "BoxPopup". For any other
 * state it opens the box popup with the slot model and the clicked transform as its anchor.
 */
using Mivotix.Di;
using Brirerix.gui.core;
using Brirerix.gui.controls.box.boxes;
using Brirerix.gui.utils;
using Brirerix.model.box;
using Brirerix.model.proxy;
using UnityEngine;

namespace Brirerix.controller.box {
	public class CmdBoxSlotClicked : global::Glib.utils.commands.ICommand {
		[Inject]
		public UIDataUtils UiDataUtils;
		[Inject]
		public IUIRootManager UiRootManager;
		[Inject]
		public BoxProxy BoxProxy;

        private Transform _position;
        private int _slotIndex;

		public CmdBoxSlotClicked() {

		}

		/// <summary>
		/// `position` is the transform the popup is placed against; it is passed straight into
		/// `UIBoxPopupData`.
		/// </summary>
		public CmdBoxSlotClicked Init(int slotIndex, Transform position) {
			_slotIndex = slotIndex;
			_position = position;
			return this;
		}
		
		public void execute() {
			var slot = BoxProxy.GetSlotModel(_slotIndex, true);

			// Free and locked slots have no popup, so any popup already open is closed.
			if(slot.State == BoxSlotState.Free || slot.State == BoxSlotState.Locked) {
				UiRootManager.Close("BoxPopup");
				return;
			}

            UIRootData data = UiDataUtils.BoxPopupData();
            data.Data = new UIBoxPopupData(){Slot = slot, Position = _position};
            UiRootManager.Open(data);
		}
	}
}
