/*
 * View used during a slot's order-to-ready transition. It shows the slot's target item and fills
 * four images from that item's info, using the item point's icon type.
 */
using Brirerix.gui.comp.balancer;
using Brirerix.gui.utils;
using Brirerix.model.items;
using Brirerix.model.provider;
using Mivotix.Di;

namespace Brirerix.gui.controls.balancer
{
    public class UiBalancerSlotOrderToFull : UiMediatorComposite<BalancerSlotViewModel, CompBalancerSlotOrderToFull>
    {
        [Inject]
        public IItemInfoProvider InfoProvider;

        [Inject]
        public UIBuilder UIBuilder;

        UiItemPoint _itemPoint;

        protected override void init()
        {
            base.init();

            _itemPoint = UIBuilder.BuildItemPoint(View.ItemPoint, this);
            _itemPoint.CountFormat = ItemPointCountFormat.ON_STORAGE_AND_CURRENT;
        }

        public override void dataChanged()
        {
            base.dataChanged();
            _itemPoint.Data = Data.BalancerSlot.Target;
            // The item info for the images is looked up strictly (strong).
            var info = InfoProvider.getInfo(Data.BalancerSlot.Target, strong: true);
            // All four images receive the same info and icon type.
            ItemInfoUtils.UpdateImage(View.Image0, info, _itemPoint.IconType);
            ItemInfoUtils.UpdateImage(View.Image1, info, _itemPoint.IconType);
            ItemInfoUtils.UpdateImage(View.Image2, info, _itemPoint.IconType);
            ItemInfoUtils.UpdateImage(View.Image3, info, _itemPoint.IconType);
        }
    }
}
