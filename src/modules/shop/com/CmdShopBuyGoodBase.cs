/*
 * Base for shop purchase commands. execute is sealed so that every subclass goes through the same
 * steps: find the good, check that it is available, take the cost of one unit, and pass it to
 * CheckAndBuy with the SHOP_BUY NER type. The subclass's buy runs only from the onComplete
 * callback. No onFail is given, so a failed check simply ends the command.
 */
using Glib.utils.commands;
using Brirerix.modules.resource;
using Brirerix.model.proxy;
using Brirerix.model.provider;
using Mivotix.Di;
using Brirerix.model.proxy.shop;

namespace Brirerix.modules.shop.com {
    public abstract class CmdShopBuyGoodBase : Command {
        [Inject] public ShopProxyProvider ShopProxyProvider;
        [Inject] public ShopProxy ShopProxy;
        [Inject] public IResourceCmds ResourceCmds;
        
        protected int GoodId;
        protected GoodInfo GoodInfo;

        protected abstract void buy();

        /// <summary>
        /// Returns ICommand, so callers chain execute on it directly.
        /// </summary>
        public ICommand Init(int goodId) {
            GoodId = goodId;
            return this;
        }

        public sealed override void execute() {
            base.execute();
            GoodInfo = ShopProxy.GetGood(GoodId, false);
            // An unknown or unavailable good stops silently, without a callback.
            if (GoodInfo == null) return;
            if (!ShopProxyProvider.AvailableToBuy(GoodId)) return;
            var cost = ShopProxyProvider.CurrentCost(GoodId, 1);
            ResourceCmds.CheckAndBuy(cost, controller.storage.NERTypes.SHOP_BUY, onStartBuy);
        }

        private void onStartBuy() {
            buy();
        }
    }
}
