/*
 * Adds nothing to CmdPayBuyBase, so running it only loads the shop state and locks the good.
 */
using Glib.utils.commands;
using Brirerix.controller.drop;
using Brirerix.model.proxy.payment;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.controller.pay {
	class CmdPayBuySocial : CmdPayBuyBase {
		public CmdPayBuySocial()
		{
		}
	}
}
