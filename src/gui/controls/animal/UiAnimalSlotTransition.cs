/*
 * Plays a one-off Spine animation for a farm slot and reports when it ends. init builds the spine
 * mediator. Each dataChanged passes it the asset and animation names from FarmSlotViewInfo, with
 * random flip and random frame off, and subscribes once to its completion. That completion is
 * forwarded through CompleteSgn.
 */
using Brirerix.gui.comp.animal;
using Brirerix.gui.utils;
using Brirerix.model.proxy.farms;
using Mivotix.Di;
using org.osflash.signals;

namespace Brirerix.gui.controls.animal
{
    public class UiAnimalSlotTransition : UiMediatorComposite<FarmSlotViewInfo, CompAnimalSlotBase>
    {
        [Inject] public UIBuilder UiBuilder;
        UiSpine _animal;
        
        public  Signal CompleteSgn = new Signal();

        /// <summary>
        /// CompleteSgn loses all its listeners and is set to null before the base destroy, so it
        /// cannot be dispatched to old subscribers afterwards.
        /// </summary>
        public override void  Destroy(bool destroyGameObject = true)
        {
            if (CompleteSgn != null)
            {
                CompleteSgn.removeAll();
                CompleteSgn = null;
            }
            base.Destroy(destroyGameObject);
        }

        public override void dataChanged()
        {
            base.dataChanged();

            var spineData = new UISpineData() {AssetLink = Data.Asset, AnimationNames = Data.AnimationNames, UseRandomFlip = false, UseRandomFrame = false};

            // The one-shot listener is attached again on every data change, and it is attached
            // before the new animation data is assigned.
            _animal.AnimComplete.addOnce(animComplete);
            _animal.Data = spineData;
        }

        private void animComplete()
        {
            CompleteSgn.dispatch();
        }

        protected override void init()
        {
            base.init();
            _animal = UiBuilder.BuildSpine(View.Animal, this);
        }
    }
}
