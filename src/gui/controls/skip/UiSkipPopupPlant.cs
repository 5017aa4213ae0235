/*
 * Skip popup for a plant. Its time comes from the plant's recipe, and it closes once that plant
 * leaves the Work state. On each data change the stage-click close behaviour is given the plant as
 * its object filter.
 */
using Brirerix.gui.behaviours;
using Brirerix.model.proxy.plant;
using Brirerix.model.provider;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.gui.controls.skip
{
    public class UiSkipPopupPlant : UiSkipPopupBase
    {
        [Inject] public PlantSignals PlantSignals;
        [Inject] public RecipesProvider RecipesProvider;

        private UIBehaviorCloseByStageClick _b;

        protected override void _initCloseBehavior()
        {
            // The built behaviour is stored so dataChanged can update its filter.
            _b = UIBehaviorBuilder.BuildCloseByStageClick(this);
        }

        protected override void enable()
        {
            base.enable();
            PlantSignals.OnStateChanged.add(onStateChanged);
        }

        private void onStateChanged(PlantObjectModel model)
        {
            // Only a state change of this popup's own model, compared by reference, can close it.
            if(Data != null && ReferenceEquals(model ,Data.Model) && model.State != PlantStates.Work)
                Close();
        }

        protected override void disable()
        {
            PlantSignals.OnStateChanged.remove(onStateChanged);
            base.disable();
        }

        protected override int TimeRemain()
        {
            var model = Data.Model as PlantObjectModel;
            // A model that is not a plant falls back to the base time of 0.
            return model != null ? RecipesProvider.GetTimeRemain(model.RecipeUid) : base.TimeRemain();
        }

        public override void dataChanged()
        {
            base.dataChanged();
            UIBehaviorCloseByStageClick.UpdateObjectFilter(_b, Data.Model as PlantObjectModel);
        }
    }
}
