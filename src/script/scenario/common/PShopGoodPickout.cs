/*
 * Guides the player to a shop good. It picks the first target id whose good exists and can be
 * bought, then closes all windows. It highlights the shop button until the shop window opens,
 * scrolls to the good, and highlights that good's slot until the window really closes. Each
 * highlight also gives up after PDelay(3).
 */
using System.Collections;
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.modules.shop.com;
using Brirerix.model.proxy;
using Brirerix.model.proxy.shop;
using Brirerix.gui;
using Brirerix.model.provider;
using Brirerix.script.proccess.ui;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script.scenario.common
{
	public class PShopGoodPickout : AsyncProccess
	{
		[Inject]
		public ProccessBuilder b;

		[Inject]
		public ShopCommands ShopCommands;

		[Inject]
		public ShopProxy ShopProxy;

		[Inject]
		public ShopProxyProvider ShopProxyProvider;

		private List<ItemPoint> _items = new List<ItemPoint>();

		public PShopGoodPickout(IEnumerable<int> targetIds)
		{
			foreach (int id in targetIds)
			{
				// Ids are converted to ItemPoint once, in the given order; that order is the
				// priority used in Execute.
				_items.Add(ItemUtils.Struct(id));
			}
		}

		public override IEnumerator Execute()
		{
			GoodInfo good = null;

			foreach (ItemPoint item in _items)
			{
				good = ShopProxy.GetGoodByTarget(item);
				if (good != null && ShopProxyProvider.AvailableToBuy(good.id))
					break;
				// Reset so that a good found but not buyable does not remain selected after the
				// last iteration.
				good = null;
			}

			if (good == null)
			{
				// With no buyable good, the process completes immediately and shows nothing.
				Complete("complete");
				yield break;
			}
			
			yield return b.Build(new PUIAllWindowsClosed());
			ShopCommands.SetWindowState(good);

			ParallelProccess pp = new ParallelProccess();
			pp.Proccesses.Add("delay", new PDelay(3));
			pp.Proccesses.Add("opened", new PUIRootOpenStart("ShopWindow"));
			
			yield return b.Build(new PUIPickout(UILinks.MENU_SHOP_BTN, pp, "PickoutClickRightBottom"));
			// If the delay won, the shop was not opened, and the coroutine ends without calling
			// Complete.
			if (pp.Out == "delay")
			{
				yield break;
			}
			ShopCommands.ScrollToGood(good);

			pp = new ParallelProccess();
			pp.Proccesses.Add("delay", new PDelay(3));
			pp.Proccesses.Add("closed", new PUIRootRealClosed("ShopWindow"));
			// The slot key is SHOP_GOOD followed by the uniqId of the good's first target. Both
			// the delay outcome and the close outcome lead to Complete.
			yield return b.Build(new PUIPickout(UILinks.SHOP_GOOD + good.GetFirstTarget(true).uniqId, pp, "PickoutClickRightTop"));

			Complete("complete");
		}
	}
}
