/*
 * Waiting slot state: plays the spine animation registered under WAITING, using the configured
 * animation names unchanged.
 */
using System.Collections.Generic;
using Brirerix.gui.comp.parallel;

namespace Brirerix.gui.controls.parallel
{
    class UiParalCraftSlotWait : UiParalCraftSlotBase<CompParalCraftSlotWait>
    {
        protected override string getSlotState()
        {
            return UiParalCraftSlot.States.WAITING;
        }

        protected override List<string> prefixAnimationNames(List<string> names)
        {
            return names;
        }
    }
}
