/*
 * Holds the signal that CmdShopBuyGoodStruct fires with the good id and the placed object model.
 */
using Brirerix.objects;
using org.osflash.signals;

namespace Brirerix.modules.shop
{
	public class ShopSignals
	{
		public Signal<int, BrirerixObjectModel> BUY_STRUCT_COMPLETE = new Signal<int, BrirerixObjectModel>();
	}
}
