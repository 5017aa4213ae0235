using System.Collections.Generic;
using Glib.utils;
using Glib.utils.commands;
using Brirerix.controller.box;
using Brirerix.controller.drop;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.model.balancer
{
	/// <summary>
	/// Collects one final award: its boxes go into free box slots, the rest into the store. With
	/// no free box slot the "no place" window opens instead. Once every award is collected the
	/// balancer waits, RespWaitNewOrder, for the time the server gives.
	/// </summary>
	public class BalancerCollectAward : Command
	{
		[Inject] public BalancerProxy Proxy;
		[Inject] public INetBridge_Balancer Srv;
		[Inject] public BalancerSignals BalancerSignals;
		[Inject] public IServerTime ServerTime;
		[Inject] public BoxProxy BoxProxy;
		[Inject] public IBoxCmds BoxCmds;
		[Inject] public IResourceCmds ResourceCmds;
		[Inject] public IDropCmds DropCmds;
		[Inject] public DropCallDataFactory DropCallDataFactory;
		[Inject] public IInjector Injector;

		protected int _gid;
		protected int _awardIndex;
		protected BalancerModel _model;

		public BalancerCollectAward Init(int gid, int awardIndex)
		{
			_gid = gid;
			_awardIndex = awardIndex;
			return this;
		}

		public override void execute()
		{
			base.execute();
			if (!canCollect()) return;
			if (countBoxes(_model.GetFinalAward(_awardIndex).Items) > BoxProxy.EmptySlotsCount())
			{
				Injector.GetInstance<CmdBalancerNoPlaceToAward>().Init(_gid, _awardIndex).execute();
				return;
			}
			_model.Locked = true;
			Srv.GetAward(_model.Id, _awardIndex).addOnce(onAward);
		}

		protected bool canCollect()
		{
			_model = Proxy.Models.Get(_gid);
			BalancerAward award = _model != null ? _model.GetFinalAward(_awardIndex) : null;
			return award != null && !award.IsReceived && !_model.Locked && _model.State == BalancerStates.InAward;
		}

		private void onAward(int moduleId, List<ItemPoint> items, int time, int skipId)
		{
			_model.Locked = false;
			var rest = new List<ItemPoint>();
			foreach (ItemPoint item in items)
				if (item.type != ItemTypes.BOX || !BoxCmds.SetBoxInSlot(item)) rest.Add(item);
			if (rest.Count > 0)
			{
				ResourceCmds.Process(rest, false, true);
				DropCmds.Plus(DropCallDataFactory.Plus(DropPlusCallTypes.OrderAward, rest));
			}
			onCollected(time, skipId);
		}

		protected void onCollected(int time, int skipId)
		{
			_model.GetFinalAward(_awardIndex).IsReceived = true;
			BalancerSignals.GetAward.dispatch(_gid, _awardIndex);
			BalancerSignals.BALANCER_COLLECT_AWARD.dispatch(_gid, _model.Id, _awardIndex);
			if (!_model.AllFinalAwardsCollected) return;
			_model.State = BalancerStates.RespWaitNewOrder;
			_model.TimestampState = ServerTime.CurrentTime;
			_model.Time = time;
			_model.SkipId = skipId;
			_model.Order = null;
			_model.FinalAwards.Clear();
			BalancerSignals.StateChanged.dispatch(_gid);
		}

		private static int countBoxes(List<ItemPoint> items)
		{
			int count = 0;
			if (items != null)
				foreach (ItemPoint item in items)
					if (item.type == ItemTypes.BOX) count++;
			return count;
		}
	}
}
