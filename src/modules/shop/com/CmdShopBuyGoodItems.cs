/*
 * Buys a shop good after CheckAndBuy succeeds. It shows a loading task keyed by the good id and
 * requests the purchase from the shop server. When the reply arrives it hides the loading, plays a
 * box drop of the received items, subtracts the good's cost from the real store and adds the
 * items.
 */
using System.Collections.Generic;
using Brirerix.controller.drop;
using Brirerix.gui.utils;
using Brirerix.net.bridge;
using Brirerix.confs;
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.modules.modificator.mainMod;
using Mivotix.Di;

namespace Brirerix.modules.shop.com {
    public class CmdShopBuyGoodItems : CmdShopBuyGoodBase {
        [Inject] public IMainModMng main_mod;
        [Inject] public INetBridge_Shop srv;
        [Inject] public IDropCmds DropCmds;
        [Inject] public IItemInfoProvider ItemInfoProvider;

        protected override void buy() {
            main_mod.addTask(true, "CmdShopBuyGoodItems." + GoodId);
            srv.BuyItems(GoodId).addOnce(_buyItemComplete);
        }

        private void _buyItemComplete(List<ItemPoint> items) {
            main_mod.hideLoading("CmdShopBuyGoodItems." + GoodId);
            var item = GoodInfo.GetFirstTarget(true);
            // When the first target is type 2, its drop info supplies the box animation; any other
            // type plays with AssetLink.Null.
            if (item.type == 2) {
                var info = ItemInfoProvider.getDropItemInfo(item.id);
                DropCmds.BoxDrop(items, info.BoxAnim);
            } else {
                DropCmds.BoxDrop(items, AssetLink.Null);
            }
            // The cost is read again from CurrentCost at reply time, not taken from the check made
            // before buying.
            ResourceCmds.Process(ShopProxyProvider.CurrentCost(GoodId, 1), true);
            ResourceCmds.Process(items);
        }
    }
}
