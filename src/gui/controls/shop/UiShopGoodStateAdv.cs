/*
 * Adds the item's localized name to the shared state view, looked up from the good's target the
 * same way the base looks up the image; missing item info clears the name.
 */
using Brirerix.model.items;
using Brirerix.gui.comp.shop;

namespace Brirerix.gui.controls.shop {
    class UiShopGoodStateAdv<TView> : UiShopGoodStateBase<TView> where TView : CompShopGoodAdv {
        public override void dataChanged() {
            base.dataChanged();
            if (Data != null) {
                ItemInfo itemInfo = ItemInfoProvider.getInfo(Data.GoodTarget, true);
                View.TxtName.Data = itemInfo != null ? itemInfo.NameLink : null;
            }
        }
    }
}
