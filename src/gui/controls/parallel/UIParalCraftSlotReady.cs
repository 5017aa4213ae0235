/*
 * Shows a finished slot: on each data change it hands the data's image asset link to the view
 * image, when both exist.
 */
using Brirerix.gui.comp.parallel;

namespace Brirerix.gui.controls.parallel
{
    class UIParalCraftSlotReady : UiMediatorComposite<ParalCraftSlotViewDataProvider, CompParalCraftSlotReady>
    {
        public override void dataChanged()
        {
            base.dataChanged();
            if (Data == null || View.Image == null) return;

            View.Image.Validate(Data.GetImageAssetLink());
        }
    }
}
