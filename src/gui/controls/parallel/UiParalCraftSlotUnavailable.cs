/*
 * Shows why a slot is locked: on data change it reads the slot's condition from the group info and
 * sets the view text from it.
 */
using Brirerix.conditions.utils;
using Brirerix.gui.comp.parallel;
using Brirerix.model.proxy.parallel;
using Mivotix.Di;

namespace Brirerix.gui.controls.parallel
{
    public class UiParalCraftSlotUnavailable : UiMediatorComposite<ParalCraftSlotViewDataProvider, CompParalCraftSlotUnavailable>
    {
        [Inject] public ParalCraftProxy ParalCraftProxy;
        public override void dataChanged()
        {
            base.dataChanged();
            if(Data == null) return;
            
            var slotGroupInfo = ParalCraftProxy.GetSlotsGroupInfo(Data.CraftModel);
            var condition = slotGroupInfo.Slots[Data.Index]?.Condition;
            // A missing or already met condition leaves the text as it was.
            if (condition == null || condition.isTrue) return;

            View.Txt.Data = ConditionsUtils.GetConditionsTextView(condition);
        }
    }
}
