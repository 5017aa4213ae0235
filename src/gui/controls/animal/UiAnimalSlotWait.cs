/*
 * Animal slot mediator for hungry animals; it only reports the "HUNGRY" state key to its base.
 */
using Brirerix.gui.comp.animal;

namespace Brirerix.gui.controls.animal
{
    class UiAnimalSlotWait : UiAnimalSlotBase<CompAnimalSlotWait>
    {
        protected override string getAnimalState()
        {
            return "HUNGRY";
        }
    }
}
