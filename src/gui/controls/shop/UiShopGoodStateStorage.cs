/*
 * Shows a good already held in the real store, with a fixed caption set in init. For targets of
 * type 1, it adds the stored count as the parameter of the WindowShop.StoreCount text; other
 * targets or null data clear the count.
 */
using Mivotix.Di;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.gui.comp.shop;

namespace Brirerix.gui.controls.shop {
    class UiShopGoodStateStorage : UiShopGoodStateAdv<CompShopGoodStorage> {

        [Inject] public ResourceProxy ResourceProxy;
        [Inject] public ShopProxyProvider ShopProxyProvider;

        protected override void init() {
            base.init();
            View.TxtInfo.SetTextLink("WindowShop.GoodFromStore", "UI");
        }

        public override void dataChanged() {
            base.dataChanged();

            if (Data != null) {
                if (Data.GoodTarget.type == 1) {
                    // The count is read again at the moment of the data change, so it matches the
                    // store at that point.
                    string productCount = ResourceProxy.RealStore.GetCount(Data.GoodTarget.id, 1).ToString();
                    View.TxtCount.Data =  LocalizeTextUtils.GetTextDataWithSimpleParams("UI", "WindowShop.StoreCount", new object[] { productCount });
                } else {
                    View.TxtCount.Data = null;
                }
            }
            else {
                View.TxtCount.Data = null;
            }
        }
    }
}
