using System.Collections.Generic;
using Glib.utils;
using Glib.utils.commands;
using Brirerix.controller.box;
using Brirerix.items;
using Brirerix.model.balancer;
using Brirerix.model.box;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.controller.balancer {
	/// <summary>
	/// Takes one final award: its boxes go into the box slots, so without an empty slot the "no
	/// place" window opens instead. When the last award is taken the balancer waits for a new
	/// order, RespWaitNewOrder, for the time the server gives.
	/// </summary>
	public class BalancerCollectAward : Command {
		[Inject] public IInjector Injector;
		[Inject] public INetBridge_Balancer Srv;
		[Inject] public BalancerProxy Proxy;
		[Inject] public BalancerSignals Signals;
		[Inject] public BoxProxy BoxProxy;
		[Inject] public IBoxCmds BoxCmds;
		[Inject] public IResourceCmds ResourceCmds;
		[Inject] public IServerTime ServerTime;

		private int _gid;
		private int _awardIndex;
		private BalancerModel _model;
		private BalancerAward _award;

		public BalancerCollectAward Init(int gid, int awardIndex) {
			_gid = gid;
			_awardIndex = awardIndex;
			return this;
		}

		public override void execute() {
			base.execute();
			_model = Proxy.Models.Get(_gid);
			if (_model == null || _model.Locked || _model.State != BalancerStates.InAward) return;
			_award = _model.GetFinalAward(_awardIndex);
			if (_award == null || _award.IsReceived) return;

			if (BoxProxy.GetSlotByState(BoxSlotStates.EMPTY) == null) {
				Injector.GetInstance<CmdBalancerNoPlaceToAward>().Init(_gid, _awardIndex).execute();
				return;
			}
			_model.Locked = true;
			Srv.GetAward(_model.Id, _awardIndex).addOnce(onAward);
		}

		private void onAward(int moduleId, List<ItemPoint> items, int time, int skipId) {
			_model.Locked = false;
			_award.IsReceived = true;
			foreach (ItemPoint item in items ?? _award.Items) {
				if (!BoxCmds.SetBoxInSlot(item)) ResourceCmds.Process(item, false, true);
			}
			completeAward(_model, _awardIndex, time, skipId, ServerTime.CurrentTime, Signals);
		}

		/// <summary>
		/// Shared with the forced collect: marks the award taken and starts the wait for a new order
		/// once all are.
		/// </summary>
		internal static void completeAward(BalancerModel model, int awardIndex, int time, int skipId, int now, BalancerSignals signals) {
			if (model.AllFinalAwardsCollected) {
				model.Order = null;
				model.Time = time;
				model.SkipId = skipId;
				model.State = BalancerStates.RespWaitNewOrder;
				model.TimestampState = now;
			}
			// The state change goes first: the award flag, listening for GetAward while the state is
			// InAward, would list the final awards of a balancer that holds none.
			signals.StateChanged.dispatch(model.Gid);
			signals.GetAward.dispatch(model.Gid, awardIndex);
			signals.BALANCER_COLLECT_AWARD.dispatch(model.Gid, model.Id, awardIndex);
		}
	}
}
