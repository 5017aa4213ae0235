/*
 * Buying runs in steps: the state check and the lookup gate the purchase, CheckAndBuy calls _buy
 * only once the price can be paid, and the module stays locked under "native" while the server
 * decides. Only after acceptance is the cost charged, the good dropped from the list and kept as
 * the award.
 */
using Brirerix.controller.storage;
using Brirerix.modules.cmds;
using Brirerix.modules.den.data;
using Brirerix.modules.resource;
using Brirerix.net;
using Brirerix.net.bridge;
using Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.modules.den.cmds
{
	/// <summary>
	/// Buys one of the goods found; the price is paid once the server accepts, and the good waits as
	/// the award (state 3).
	/// </summary>
	public class CmdDenBuy : CmdDenBase, ICommand
	{
		[Inject]
		public INetBridge_Den srv;

		[Inject]
		public IResourceCmds ResourceCmds;

		[Inject]
		public GameModuleCmds GameModuleCmds;

		[Inject]
		public IServerTime timer;

		public int index = -1;

		private DenGoodInfo _good;

		public virtual void execute()
		{
			if (!isState(DenModule.STATE_READY))
				return;
			// Goods are matched by their index field, not by list position; an unknown index does
			// nothing.
			_good = den.goods.Find(g => g.index == index);
			if (_good != null)
				ResourceCmds.CheckAndBuy(_good.cost, NERTypes.DEN_BUY_GOOD, _buy, null);
		}

		private void _buy()
		{
			GameModuleCmds.LockModule(den, true, "native");
			srv.BuyGood(index).addOnce(_bought);
		}

		private void _bought(bool isAccess)
		{
			// The unlock comes before the access check, so a refusal also releases the lock.
			GameModuleCmds.UnlockModule(den, "native");
			if (!isAccess)
				return;
			ResourceCmds.Process(_good.cost, true, true);
			den.goods.Remove(_good);
			den.initInfo.award = _good.item;
			den.initInfo.stateTimestamp = timer.CurrentTime;
			den.setState(DenModule.STATE_AWARD);
		}
	}
}
