/*
 * Shows a good that cannot be bought: a fixed note icon from the UI atlas set once in init, and an
 * info text whose key ShopViewModelProvider picks from the good id. Without GoodInfo the text is
 * cleared.
 */
using Mivotix.Di;
using Brirerix.confs.addrInfo;
using Brirerix.gui.controls.shop;
using Brirerix.model.provider;
using Brirerix.gui.comp.shop;

using Atlases = Brirerix.confs.addrInfo.Atlases;

namespace Brirerix.gui.controls.shop {
    class UiShopGoodStateNotAvailable : UiShopGoodStateBase<CompShopGoodNotAvailable> {

        [Inject] public ShopViewModelProvider ShopViewModelProvider;

        private const string NOTE_ICON = "note_13";

        protected override void init() {
            base.init();
            View.Image2.Validate(Atlases.FromAtlas(Atlases.UI, NOTE_ICON));
        }

        public override void dataChanged() {
            base.dataChanged();
            if (Data != null && Data.GoodInfo != null) {
                View.TxtInfo.Data = ShopViewModelProvider.NotAvailableViewKey(Data.GoodInfo.id);
            }
            else {
                View.TxtInfo.Data = null;
            }
        }
    }
}
