/*
 * Common base of the shop good state views: on each data change it sets the view image from the
 * item info of the good's target through ItemInfoUtils.UpdateImage; null data leaves the image as
 * it was.
 */
using Mivotix.Di;
using Brirerix.model.provider;
using Brirerix.gui.comp.shop;
using Brirerix.model.items;

namespace Brirerix.gui.controls.shop {
    abstract class UiShopGoodStateBase<TView> : UiMediatorComposite<UIShopGoodViewModel, TView> where TView : CompShopGoodBase {

        [Inject] public IItemInfoProvider ItemInfoProvider;

        public override void dataChanged() {
            base.dataChanged();
            if (Data != null) {
                ItemInfoUtils.UpdateImage(View.Image, ItemInfoProvider.getInfo(Data.GoodTarget, true), 
                    "default");
            }
        }
    }
}
