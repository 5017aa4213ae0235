/*
 * Shows a good whose purchase limit is reached, with a fixed caption set once in init and, for
 * targets of type 1, a count text. GoodInfo must be set; the renderer assigns this state only in
 * its GoodInfo branch.
 */
using Mivotix.Di;
using Brirerix.model.provider;
using Brirerix.model.proxy.localizeText;
using Brirerix.gui.comp.shop;

namespace Brirerix.gui.controls.shop {
    class UiShopGoodStateLimit : UiShopGoodStateAdv<CompShopGoodLimit> {
        [Inject] public ShopProxyProvider ShopProxyProvider;

        protected override void init() {
            base.init();
            View.TxtLimit.SetTextLink("WindowShop.GoodLimited", "UI");
        }

        public override void dataChanged() {
            base.dataChanged();

            if (Data != null) {
                if (Data.GoodTarget.type == 1) {
                    int productCount = ShopProxyProvider.GetTargetCount(Data.GoodInfo.id);
                    int limitCount = ShopProxyProvider.GetLimitCount(Data.GoodInfo.id);
                    // Example: target count 3 with limit 5 gives "3/5"; a limit of 0 or less shows
                    // just "3".
                    string text = limitCount > 0 ? productCount + "/" + limitCount : productCount.ToString();
                    View.TxtCount.Data = LocalizeTextUtils.GetTextDataWithSimpleParams("UI", "WindowShop.GoodCount", new object[] { text });
                }
                else {
                    View.TxtCount.Data = null;
                }
            }
            else {
                View.TxtCount.Data = null;
            }
        }
    }
}
