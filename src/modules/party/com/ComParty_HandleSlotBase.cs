/*
 * Template for loading one party slot. Subclasses set _partyControl and _item in _initParams, may
 * add checks in _checkSlot_toLoad and listeners in _startExecute, and send the server request in
 * _loadSlot, which reports back through _slotComplete. Execute validates, listens for
 * SLOT_COMPLETED so that a slot finished elsewhere cancels the command, then asks
 * ResourceCmds.CheckAndBuy for the item. Accepting rechecks, locks and loads the slot, while
 * declining ends with OUT_CANCEL. A loading indicator keyed to this command is shown on accept and
 * hidden on completion or reset.
 */
using Glib.utils.commands;
using Brirerix.modules.party.data;
using Mivotix.Di;
using Brirerix.controller.storage;
using Brirerix.items;
using System.Collections.Generic;
using Brirerix.modules.resource;
using Brirerix.modules.modificator.mainMod;
using Brirerix.modules.party.controller;
using Brirerix.utils.commands;

namespace Brirerix.modules.party.com
{
	public class ComParty_HandleSlotBase : AsyncCommand
	{
		[Inject]
		public PartyModule						party;
		[Inject]
		public IResourceCmds					ResourceCmds;
		[Inject]
		public IMainModMng						mainMod;

		public static string					OUT_CANCEL = "OUT_CANCEL";

		public PartySlotInfo					slot;
		/// <summary>
		/// Shared by all instances, so each execute gets a distinct number.
		/// </summary>
		private static int						_counter;
		protected ItemPoint						_item;
		protected PartyControl_Base				_partyControl;
		protected string						_windowKey;
		private string							_key = "ComParty_HandleSlotBase";

		public override void execute()
		{
			base.execute();
			// For example, the first command run uses key "ComParty_HandleSlotBase0" and the
			// second "ComParty_HandleSlotBase1", so their loading indicators stay separate.
			_key += _counter;
			_counter++;
			_initParams();
			if (!_validate())
			{
				_execute_complete(OUT_ERROR);
				return;
			}
			_startExecute();
			_partyControl.SLOT_COMPLETED.add(_onSlotCompleted);
			ResourceCmds.CheckAndBuy(_item, NERTypes.PARTY_LOAD_SLOT, _accept, _cancel);
		}
		protected virtual void _startExecute()
		{
		}
		protected virtual bool _validate()
		{
			if (!party.IsReady || _partyControl == null || _partyControl.locked || _partyControl.state != 3)
			{
				return false;
			}
			if (!_checkSlot_toLoad())
			{
				return false;
			}
			return true;
		}
		protected virtual void _initParams()
		{
		}
		private void _cancel()
		{
			_execute_complete(OUT_CANCEL);
		}
		private void _accept()
		{
			mainMod.showLoading(_key);
			// The listener is removed before loading because _slotComplete dispatches
			// SLOT_COMPLETED for this same slot, and a live listener would then cancel this
			// command.
			_partyControl.SLOT_COMPLETED.remove(_onSlotCompleted);
			// The slot is checked again because it may have changed while the buy prompt was open.
			if (_checkSlot_toLoad())
			{
				slot.locked = true;
				_loadSlot();
			}
			else
			{
				_execute_complete(OUT_CANCEL);
			}
		}
		protected virtual void _loadSlot()
		{
			// The base has no request to send, so it fails. Subclasses override this method.
			_execute_complete(OUT_ERROR);
		}
		protected virtual void _slotComplete(bool success, List<ItemPoint> awards)
		{
			// The lock taken in _accept is released on both success and failure.
			slot.locked = false;
			mainMod.hideLoading(_key);
			if (success)
			{
				slot.state = 10;
				ResourceCmds.Process(_item, true, true);
				ResourceCmds.Process(awards, false, true);
				_partyControl.SLOT_COMPLETED.dispatch(slot.index);
				_showDrop(awards);
			}
			else
			{
				_execute_complete(OUT_ERROR);
			}
		}
		private void _showDrop(List<ItemPoint> awards)
		{
			_execute_complete();
		}

		public override void reset()
		{
			base.reset();
			mainMod.hideLoading(_key);
			// Without a party control nothing was subscribed, so there is nothing to remove.
			if (_partyControl == null)
			{
				return;
			}
			_partyControl.SLOT_COMPLETED.remove(_onSlotCompleted);
		}
		private void _onSlotCompleted(int slotIndex)
		{
			// Only a completion of this command's own slot index cancels it.
			if (slotIndex == slot.index)
			{
				_execute_complete(OUT_CANCEL);
			}
		}
		protected virtual bool _checkSlot_toLoad()
		{
			// A slot is loadable only in state 0 and while unlocked. A completed slot has state
			// 10.
			if (slot != null && slot.state == 0 && !slot.locked)
			{
				return true;
			}
			return false;
		}
	}
}
