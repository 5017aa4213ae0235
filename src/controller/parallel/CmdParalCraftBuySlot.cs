/*
 * Pays for and opens a closed craft slot, with one check run twice. canBuy tests the craft and
 * refreshes _info, so execute and the later buy callback each read the slot's current price. buy
 * spends that cost locally, opens the slot, and tells the server without waiting for an answer.
 */
using Glib.utils;
using Glib.utils.commands;
using Brirerix.controller.drop;
using Brirerix.controller.storage;
using Brirerix.model.proxy.parallel;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.parallel
{
	/// <summary>
	/// Opens a closed slot whose condition holds, for its price.
	/// </summary>
	public class CmdParalCraftBuySlot : ICommand
	{
		[Inject] public INetBridge_ParalCraft Srv;
		[Inject] public ParalCraftProxy ParalCraftProxy;
		[Inject] public ParalCraftSignals CraftSignals;
		[Inject] public IResourceCmds ResourceCmds;
		[Inject] public IDropCmds DropCmds;

		private ParalCraftObjectModel _craft;
		private int _slotIndex;
		private RectTransform _dropStartPosition;
		/// <summary>
		/// Set by every canBuy call and read only after canBuy has returned true.
		/// </summary>
		private ParalCraftSlotInfo _info;

		public ICommand Init(ParalCraftObjectModel craft, int slotIndex, RectTransform dropStartPosition)
		{
			_craft = craft;
			_slotIndex = slotIndex;
			_dropStartPosition = dropStartPosition;
			return this;
		}

		public void execute()
		{
			if (!canBuy()) return;
			ResourceCmds.CheckAndBuy(_info.Cost, NERTypes.CRAFT_BUY_SLOT(_craft.Info.Id), buy);
		}

		private bool canBuy()
		{
			if (_craft == null || _craft.IsLocked || _craft.IsDestroyed || _craft.IsSlotOpen(_slotIndex)) return false;
			_info = ParalCraftProxy.GetSlotInfo(_craft, _slotIndex);
			return _info != null && _info.ConditionIsTrue();
		}

		private void buy()
		{
			// Checked again, with _info refreshed, because the craft or the price may have changed
			// before the purchase callback ran.
			if (!canBuy()) return;
			ResourceCmds.Process(_info.Cost, true, true);
			DropCmds.Minus(_info.Cost, _dropStartPosition);
			_craft.AddSlotToOpened(_slotIndex);
			Srv.BuySlot(_craft.Uid, _slotIndex);
			// Read after AddSlotToOpened has run, so the signals carry the slot that was just
			// opened.
			ParalCraftSlotModel slot = _craft.OpenSlots.Get(_slotIndex);
			// SlotAdded is sent before SlotStateChanged.
			CraftSignals.SlotAdded.dispatch(_craft, slot);
			CraftSignals.SlotStateChanged.dispatch(_craft, slot);
		}
	}
}
