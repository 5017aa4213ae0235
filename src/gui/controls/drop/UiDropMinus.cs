/*
 * Floating "-N" marker for an item taken away. It is placed at Data.EndPosition at init. Each data
 * change shows the item's icon and count. It destroys itself when its animator leaves the
 * DropMinusAnim state on the Base Layer.
 */
using Brirerix.gui.comp.drop;
using Brirerix.model.items;
using Brirerix.model.provider;
using System;
using Brirerix.controller.drop;
using Brirerix.gui.utils;

namespace Brirerix.gui.controls.drop
{
    public class UiDropMinus : UiMediatorComposite<DropMinusData, CompDropMinus>
    {
        [Mivotix.Di.Inject]
        public IItemInfoProvider ItemInfoProvider;

        private UiItemPoint _itemPoint;
        
        protected override void init()
        {
            base.init();

            // Data must already be set when init runs, because it is read here.
            gameObject.transform.position = Data.EndPosition;
        }
        
        public override void dataChanged()
        {
            base.dataChanged();

            ItemInfo itemInfo = ItemInfoProvider.getInfo(Data.Item, true);

            ItemInfoUtils.UpdateImage(View.Image, itemInfo, "default");

            View.enabled = false;
            View.Text.text = String.Format("-{0}", Data.Item.count);
            Animations.StateExit.addOnce(DropMinusAnim, "DropMinusAnim", "Base Layer");
        }
        
        void DropMinusAnim()
        {
            Destroy();
        }
    }
}
