/*
 * Runs in two passes. execute checks the award and asks ResourceCmds.CheckAndBuy to cover the skip
 * cost of the award's first box. The purchase callback, collect, checks again, locks the model,
 * takes a LockCmds lock and sends ForceGetAward. The reply releases both locks, spends the cost
 * the server returns, credits the items with drop animations at the given position, and hands over
 * to BalancerCollectAward.completeAward.
 */
using System.Collections.Generic;
using Glib.utils;
using Glib.utils.commands;
using Brirerix.model.box;
using Brirerix.controller.app;
using Brirerix.controller.drop;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.model.balancer;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.balancer {
	/// <summary>
	/// Takes a final award box without a free box slot by paying for it to open at once: its
	/// contents go straight to the store.
	/// </summary>
	public class BalancerForceCollectAward : Command {
		[Inject] public INetBridge_Balancer Srv;
		[Inject] public BalancerProxy Proxy;
		[Inject] public BalancerSignals Signals;
		[Inject] public IItemInfoProvider ItemInfoProvider;
		[Inject] public ISkipProvider SkipProvider;
		[Inject] public IResourceCmds ResourceCmds;
		[Inject] public IDropCmds DropCmds;
		[Inject] public DropCallDataFactory DropCallDataFactory;
		[Inject] public ILockCmds LockCmds;
		[Inject] public IServerTime ServerTime;

		private int _gid;
		private int _awardIndex;
		private RectTransform _dropPosition;
		private BalancerModel _model;
		private BalancerAward _award;
		private int _lockId;

		public BalancerForceCollectAward Init(int gid, int awardIndex, RectTransform dropPosition) {
			_gid = gid;
			_awardIndex = awardIndex;
			_dropPosition = dropPosition;
			return this;
		}

		public override void execute() {
			base.execute();
			if (!canCollect()) return;
			ResourceCmds.CheckAndBuy(getCost(), NERTypes.BOX_ITEMS_GET, collect);
		}

		private bool canCollect() {
			_model = Proxy.Models.Get(_gid);
			if (_model == null || _model.Locked || _model.State != BalancerStates.InAward) return false;
			_award = _model.GetFinalAward(_awardIndex);
			// An award with no first item has no box to price, so it can't be forced.
			return _award != null && !_award.IsReceived && _award.FirstItem != null;
		}

		private ItemPoint getCost() {
			// The price is that of skipping the box's full opening time, taken from the box info's
			// time and skip id.
			BoxItemInfo info = ItemInfoProvider.getBoxInfo(_award.FirstItem.id);
			return SkipProvider.GetSkipCost(info.Time, info.SkipId);
		}

		private void collect() {
			// Checked again, because the purchase callback can run after the model's state, lock
			// or award has changed.
			if (!canCollect()) return;
			_model.Locked = true;
			_lockId = LockCmds.Lock();
			Srv.ForceGetAward(_model.Id, _awardIndex).addOnce(onAward);
		}

		private void onAward(ItemPoint cost, List<ItemPoint> items, int time, int skipId) {
			LockCmds.Unlock(_lockId);
			_model.Locked = false;
			_award.IsReceived = true;
			ResourceCmds.Process(cost, true, true);
			DropCmds.Minus(cost.toVector(), _dropPosition);
			// A null or empty item list still spends the cost and completes the award; only the
			// crediting and the plus drop are skipped.
			if (items != null && items.Count > 0) {
				ResourceCmds.Process(items, false, true);
				DropCmds.Plus(DropCallDataFactory.Plus(DropPlusCallTypes.CraftingAward, items, _dropPosition));
			}
			BalancerCollectAward.completeAward(_model, _awardIndex, time, skipId, ServerTime.CurrentTime, Signals);
		}
	}
}
