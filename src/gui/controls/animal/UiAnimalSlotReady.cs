/*
 * Animal slot mediator for the ready state; it gives the shared slot base the "READY" state key
 * and injects AnimalCmds.
 */
using Brirerix.controller.farms;
using Brirerix.gui.comp.animal;
using Brirerix.gui.utils;
using Mivotix.Di;

namespace Brirerix.gui.controls.animal
{
    class UiAnimalSlotReady : UiAnimalSlotBase<CompAnimalSlotReady>
    {
        [Inject] public AnimalCmds AnimalCmds;
        protected override string getAnimalState()
        {
            return "READY";
        }
        
    }
}
