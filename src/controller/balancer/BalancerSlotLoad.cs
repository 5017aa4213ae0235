using System.Collections.Generic;
using Glib.utils;
using Glib.utils.commands;
using Brirerix.controller.drop;
using Brirerix.controller.serverSynchronizer;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.model.balancer;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.balancer {
	/// <summary>
	/// Loads one slot of an order with its target item, buying what is missing, and gives the
	/// slot's award at once; the server's answer goes to the synchronizer.
	/// </summary>
	public class BalancerSlotLoad : Command {
		[Inject] public INetBridge_Balancer Srv;
		[Inject] public BalancerProxy Proxy;
		[Inject] public BalancerSignals Signals;
		[Inject] public IResourceCmds ResourceCmds;
		[Inject] public IDropCmds DropCmds;
		[Inject] public DropCallDataFactory DropCallDataFactory;
		[Inject] public ItemAwardUtils ItemAwardUtils;
		[Inject] public ServerSynchronizer ServerSynchronizer;
		[Inject] public IServerTime ServerTime;

		private int _gid;
		private int _slotIndex;
		private RectTransform _slotRect;
		private BalancerModel _model;

		public BalancerSlotLoad Init(int gid, int slotIndex, RectTransform slotRect = null) {
			_gid = gid;
			_slotIndex = slotIndex;
			_slotRect = slotRect;
			return this;
		}

		public override void execute() {
			base.execute();
			if (!canLoad()) return;
			ResourceCmds.CheckAndBuy(_model.Order.GetSlot(_slotIndex).Target, NERTypes.BALANCER_SLOT, load);
		}

		private bool canLoad() {
			_model = Proxy.Models.Get(_gid);
			return _model != null && !_model.Locked && _model.IsPossibleToLoadSlot(_slotIndex);
		}

		private void load() {
			// Checked again: the purchase may end after the order has changed.
			if (!canLoad()) return;
			BalancerSlot slot = _model.Order.GetSlot(_slotIndex);
			ResourceCmds.Process(slot.Target, true, true);
			DropCmds.Minus(slot.Target.toVector(), _slotRect);

			slot.State = BalancerSlotStates.LOADED;
			slot.Timestamp = ServerTime.CurrentTime;
			Srv.LoadSlot(_model.Id, _slotIndex).addOnce(ServerSynchronizer.SynchBalancerSlotLoad(_model.Id, _slotIndex));

			List<ItemPoint> awards = _model.GetSlotAward(_slotIndex, ItemAwardUtils);
			if (awards != null && awards.Count > 0) {
				ResourceCmds.Process(awards, false, true);
				DropCmds.Plus(DropCallDataFactory.Plus(DropPlusCallTypes.OrderAward, awards, _slotRect));
			}

			Signals.SlotStateChanged.dispatch(_gid, _slotIndex);
			Signals.BALANCER_SLOT_LOADED.dispatch(_gid, _model.Id, _slotIndex);
			// With the last slot loaded the order can be completed, which the controller does on a
			// state change.
			if (_model.AllSlotsLoaded) Signals.StateChanged.dispatch(_gid);
		}
	}
}
