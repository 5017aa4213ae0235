using System.Collections.Generic;
using Glib.utils;
using Glib.utils.commands;
using Brirerix.controller.drop;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.model.balancer
{
	/// <summary>
	/// Fills one slot of the balancer's order with its target item, buying what is missing first;
	/// the slot's award drops at the slot.
	/// </summary>
	public class BalancerSlotLoad : Command
	{
		[Inject] public BalancerProxy Proxy;
		[Inject] public INetBridge_Balancer Srv;
		[Inject] public BalancerSignals BalancerSignals;
		[Inject] public IServerTime ServerTime;
		[Inject] public IResourceCmds ResourceCmds;
		[Inject] public IDropCmds DropCmds;
		[Inject] public DropCallDataFactory DropCallDataFactory;
		[Inject] public ItemAwardUtils ItemAwardUtils;

		private int _gid;
		private int _slotIndex;
		private RectTransform _slotRect;
		private BalancerModel _model;

		public BalancerSlotLoad Init(int gid, int slotIndex, RectTransform slotRect = null)
		{
			_gid = gid;
			_slotIndex = slotIndex;
			_slotRect = slotRect;
			return this;
		}

		public override void execute()
		{
			base.execute();
			if (!canLoad()) return;
			ResourceCmds.CheckAndBuy(_model.Order.GetSlot(_slotIndex).Target, NERTypes.BALANCER_SLOT, load);
		}

		private bool canLoad()
		{
			_model = Proxy.Models.Get(_gid);
			return _model != null && !_model.Locked && _model.IsPossibleToLoadSlot(_slotIndex);
		}

		private void load()
		{
			// Checked again: the purchase dialog may end after the order has changed.
			if (!canLoad()) return;
			_model.Locked = true;
			Srv.LoadSlot(_model.Id, _slotIndex).addOnce(onLoaded);
		}

		private void onLoaded(int moduleId, int slotIndex, bool isSuccess)
		{
			_model.Locked = false;
			if (!isSuccess) return;
			BalancerSlot slot = _model.Order.GetSlot(_slotIndex);
			List<ItemPoint> award = _model.GetSlotAward(_slotIndex, ItemAwardUtils);
			ResourceCmds.Process(slot.Target, true, true);
			DropCmds.Minus(new List<ItemPoint> { slot.Target }, _slotRect);
			slot.State = BalancerSlotStates.LOADED;
			slot.Timestamp = ServerTime.CurrentTime;
			if (award != null && award.Count > 0)
			{
				ResourceCmds.Process(award, false, true);
				DropCmds.Plus(DropCallDataFactory.Plus(DropPlusCallTypes.OrderAward, award, _slotRect));
			}
			BalancerSignals.SlotStateChanged.dispatch(_gid, _slotIndex);
			BalancerSignals.BALANCER_SLOT_LOADED.dispatch(_gid, _model.Id, _slotIndex);
		}
	}
}
