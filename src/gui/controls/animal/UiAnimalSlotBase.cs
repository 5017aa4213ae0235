/*
 * Base for animal slot state views, where each subclass supplies a state key. On each data change,
 * the farm's SlotsView entry for that key sets up the animal spine. A missing entry clears the
 * spine.
 */
using Brirerix.gui.comp.animal;
using Brirerix.gui.utils;
using Brirerix.model.proxy.farms;
using Mivotix.Di;
using UIWidgets;

namespace Brirerix.gui.controls.animal
{
    internal abstract class UiAnimalSlotBase<TView> : UiMediatorComposite<AnimalSlotViewDataProvider, TView>
            where TView : CompAnimalSlotBase
    {
        private UiSpine _animal;
        [Inject]
        public UIBuilder UiBuilder;

        public override void dataChanged()
        {
            base.dataChanged();
            // Null Data gives null info here, which also clears the spine.
            FarmSlotViewInfo infoAnimal = Data?.FarmModel.FarmInfo.SlotsView[getAnimalState()];
            if (infoAnimal != null)
            {
                UISpineData data = new UISpineData { AssetLink = infoAnimal.Asset, AnimationNames = infoAnimal.AnimationNames, UseRandomFlip = false, UseRandomFrame = !Data.UseTransition };
                _animal.Data = data;

            }
            else _animal.Data = null;
        }

        protected override void init()
        {
            base.init();
            _animal = UiBuilder.BuildSpine(View.Animal, this);
        }
        protected abstract string getAnimalState();
    }
}
