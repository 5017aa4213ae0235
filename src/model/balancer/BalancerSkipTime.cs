using System.Collections.Generic;
using Glib.utils;
using Glib.utils.commands;
using Brirerix.controller.drop;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.model.balancer
{
	/// <summary>
	/// Pays to end the balancer's respawn wait, the price following the time left; the balancer
	/// then waits for a new order.
	/// </summary>
	public class BalancerSkipTime : Command
	{
		[Inject] public BalancerProxy Proxy;
		[Inject] public INetBridge_Balancer Srv;
		[Inject] public BalancerSignals BalancerSignals;
		[Inject] public IServerTime ServerTime;
		[Inject] public ISkipProvider SkipProvider;
		[Inject] public IResourceCmds ResourceCmds;
		[Inject] public IDropCmds DropCmds;

		private int _gid;
		private BalancerModel _model;

		public BalancerSkipTime Init(int gid)
		{
			_gid = gid;
			return this;
		}

		public override void execute()
		{
			base.execute();
			if (!canSkip()) return;
			ResourceCmds.CheckAndBuy(getCost(), NERTypes.BALANCER_SKIP_TIME, skip);
		}

		private bool canSkip()
		{
			_model = Proxy.Models.Get(_gid);
			return _model != null && !_model.Locked && _model.IsInRespawn && _model.TimeRemain(ServerTime.CurrentTime) > 0;
		}

		private ItemPoint getCost()
		{
			return SkipProvider.GetSkipCost(_model.TimeRemain(ServerTime.CurrentTime), _model.SkipId);
		}

		private void skip()
		{
			// Checked again: the purchase dialog may end after the respawn is over.
			if (!canSkip()) return;
			_model.Locked = true;
			Srv.SkipTime(_model.Id, getCost()).addOnce(onSkip);
		}

		private void onSkip(int moduleId, ItemPoint cost)
		{
			_model.Locked = false;
			if (cost != null)
			{
				ResourceCmds.Process(cost, true, true);
				DropCmds.Minus(new List<ItemPoint> { cost });
			}
			_model.State = BalancerStates.WaitOrder;
			_model.TimestampState = ServerTime.CurrentTime;
			BalancerSignals.StateChanged.dispatch(_gid);
		}
	}
}
