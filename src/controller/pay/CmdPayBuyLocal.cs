/*
 * Completes a purchase locally from ServiceManager's accept flag: when it is set, the good's items
 * are sent through the service bridge, the completion window is shown and the purchase is accepted
 * with those items; otherwise the purchase is declined and the good unlocked.
 */
using Brirerix.controller.drop;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.modules.modificator.mainMod;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Brirerix.service;
using Mivotix.Di;

namespace Brirerix.controller.pay
{
	class CmdPayBuyLocal : CmdPayBuyBase
	{
		[Inject] public IMainModMng MainModMng;
		[Inject] public PayCmds PayCmds;
		[Inject] public ServiceManager ServiceManager;
		[Inject] public INetBridge_Service Srv;

		protected override void _execute()
		{
			base._execute();
			if (ServiceManager._isAccept) {
				Srv.AddItems(ServiceManager.key, GoodInfo.Goods);
				PayCmds.ShowTransactionComplete(GoodInfo.Goods, 1);
				_accept(GoodInfo.Goods);
			}
			else
			{
				_decline();
			}
		}
	}
}
