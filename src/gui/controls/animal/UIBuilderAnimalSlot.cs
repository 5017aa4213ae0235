/*
 * Builds the mediator for one animal slot; the data argument is ignored and a new UiAnimalSlot is
 * returned on every call.
 */
using Brirerix.gui.core;

namespace Brirerix.gui.controls.animal
{
    public class UIBuilderAnimalSlot:IUIBuilder<AnimalSlotViewDataProvider>
    {
        public UiMediator<AnimalSlotViewDataProvider> Build(AnimalSlotViewDataProvider data)
        {
            return new UiAnimalSlot();
        }
    }
}
