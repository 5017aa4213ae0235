/*
 * Order view inside a balancer slot. It shows the slot's target item and refreshes it whenever a
 * resource matching that item is processed. The resource-signal handler is attached only between
 * enable and disable.
 */
using Brirerix.gui.comp.balancer;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.modules.resource;
using Mivotix.Di;

namespace Brirerix.gui.controls.balancer
{
    public class UiBalancerSlotOrder : UiMediatorComposite<BalancerSlotViewModel, CompBalancerSlotOrder>
    {
        [Inject] 
        public ResourceSignals signals;
        [Inject]
        public UIBuilder UIBuilder;

        UiItemPoint _itemPoint;

        protected override void init()
        {
            base.init();

            _itemPoint = UIBuilder.BuildItemPoint(View.ItemPoint, this);
            _itemPoint.CountFormat = ItemPointCountFormat.ON_STORAGE_AND_CURRENT;
            // The item point may have no button, so its sound key is cleared only when one exists.
            if (_itemPoint.View.Btn != null)
            {
                _itemPoint.View.Btn.SoundKey = null;
            }
        }

        protected override void disable()
        {
            base.disable();
            signals.PROCESS_ITEM.remove(onProccessItem);
        }

        protected override void enable()
        {
            base.enable();
            signals.PROCESS_ITEM.add(onProccessItem);
        }

        void onProccessItem(ItemPoint item)
        {
            // Compares the item kind without count, then reassigns the same target so the item
            // point picks up the changed counts.
            if (item.itemEquals(Data.BalancerSlot.Target, checkCount: false))
            {
                _itemPoint.Data = Data.BalancerSlot.Target;
            }
        }

        public override void dataChanged()
        {
            base.dataChanged();
            _itemPoint.Data = Data.BalancerSlot.Target;
        }
    }
}
