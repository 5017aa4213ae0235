/*
 * Buys the first closed slot of a craft. `execute` checks the craft, finds that slot and its
 * config entry, and checks any unlock condition before handing the cost to `CheckAndBuy`.
 * `_buySlot` is the callback. It checks that the same slot is still first closed and that the real
 * store covers the cost. It then deducts resources, tells the server and sets the slot to `Empty`
 * locally without waiting for a reply.
 */
using System;
using Mivotix.Di;
using Brirerix.controller.storage;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.net.bridge;
using Brirerix.modules.resource;
using Brirerix.model.proxy.craft;
using Brirerix.objects;
using Brirerix.confs.craft;
using Brirerix.controller.drop;
using Brirerix.controller.serverSynchronizer;
using Brirerix.controller.sound;
using Brirerix.model.box;
using UnityEngine;

namespace Brirerix.controller.crafting
{
	[Obsolete]
	public class CmdCraftBuySlot : global::Glib.utils.commands.ICommand {
		[Inject]
		public ResourceProxy ResourceProxy;
		[Inject]
		public IResourceCmds ResourceCmds;
		[Inject]
		public INetBridge_Craft Srv;
		[Inject]
		public CraftSignals CraftSignals;
		[Inject]
		public IDropCmds DropCmds;

		private CraftObjectModel _craft;

		private CraftSlotModel _slot;

		private RectTransform _dropStartPosition;

		public CmdCraftBuySlot()
		{
		}

		public global::Glib.utils.commands.ICommand Init(CraftObjectModel craftObjectModel, RectTransform dropStartPosition)
		{
			_craft = craftObjectModel;
			_dropStartPosition = dropStartPosition;
			return this;
		}

		public void execute() {
			if(_craft.IsDestroyed || _craft.IsLocked)
                return;

			// Проверим слот для покупки.
			_slot = _craft.GetFirstSlotByState(CraftSlotStates.Closed);
			if(_slot == null)
				return;

			// Проверим условия открытия слота.
			var slotInfo = _craft.CraftInfo.Slots[_craft.GetSlotIndex(_slot)];
			if(slotInfo.Condition != null && !slotInfo.Condition.isTrue)
				return;

			// `_slot` is kept for `_buySlot` to compare against.
			ResourceCmds.CheckAndBuy(slotInfo.Cost, NERTypes.CRAFT_BUY_SLOT(_craft.Info.Id), _buySlot);
		}

		private void _buySlot()
		{
			if(_craft.IsDestroyed || _craft.IsLocked)
                return;

			// Проверим слот для покупки на дубликаты.
			var targetSlot = _craft.GetFirstSlotByState(CraftSlotStates.Closed);
			// If another purchase opened slot 2 in the meantime, the first closed slot is now slot
			// 3 and differs from `_slot`, so this purchase stops.
			if(targetSlot != _slot)
			    return;
			
			// Защитимся проверкой ресурсов.
			var cost = _craft.CraftInfo.Slots[_craft.Slots.IndexOf(_slot)].Cost;
			if (!ResourceProxy.RealStore.check(cost))
				return;

            ResourceCmds.Process(cost, true, true);
			DropCmds.Minus(cost, _dropStartPosition);
			// The server call has no callback; the slot state and signals below do not wait for a
			// reply.
			Srv.BuySlot(_craft.Uid);
			targetSlot.State = CraftSlotStates.Empty;
			
			Debug.Log(string.Format("OnCraftBuySlot {0}",_craft.Slots.IndexOf(_slot)));
			
			CraftSignals.SLOT_STATE_CHANGED.dispatch(_craft, targetSlot);
			CraftSignals.SLOT_BUYED.dispatch(_craft, targetSlot);
		}
	}
}
