/*
 * Storage cell that shows the item's current count, gives any hint it receives a WaitingTime of
 * 0.3, and tags its renderer button with the item's link key.
 */
using Brirerix.gui.comp.storage;
using Brirerix.gui.controls.hints;
using Brirerix.gui.utils;

namespace Brirerix.gui.controls.storage {
    public class UIStorageItemPoint : UiItemPoint<Brirerix.items.ItemPoint,CompStorageItemPoint> {

        protected override void init() {
            base.init();
            this.CountFormat = ItemPointCountFormat.CURRENT;
        }

        
        public override HintData HintData {
            get {
                return base.HintData;
            }
            set {
                base.HintData = value;
                // Null hint data is stored as it is, without a wait time.
                if(base.HintData!=null)
                    base.HintData.WaitingTime = 0.3f;
            }
        }
        

        
        public override void dataChanged()
        {
            base.dataChanged();
            if (View.RendererButton != null) {
                // The key is ITEM_POINT followed by the item id, or null when no item is set.
                View.RendererButton.SetObjectKey(Data!=null ? UILinks.ITEM_POINT+Data.id : null);
            }

        }
        
    }
}
