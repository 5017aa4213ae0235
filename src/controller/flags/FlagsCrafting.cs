/*
 * Marked obsolete. Flags craft objects that have finished slots and re-evaluates them on the slot
 * finished and slot collected signals. Up to three finished slots use the Default flag; more use
 * CraftingBig, which initRootData maps to the big crafting flag data.
 */
using System;
using Brirerix.gui.core;
using Brirerix.model.proxy.craft;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Mivotix.Di;

namespace Brirerix.controller.flags
{
    [Obsolete]
    public class FlagsCrafting : FlagsController
    {
        [Inject]
        public CraftSignals CraftSignals;
        
        protected override void init()
        {
            CraftSignals.SlotFinished.add(slotFinished);
            CraftSignals.SlotCollected.add(slotCollected);
        }

        private void slotCollected(CraftObjectModel model, CraftSlotModel slot)
        {
            updateFlag(model);
        }

        private void slotFinished(CraftObjectModel model, CraftSlotModel slot)
        {
            updateFlag(model);
        }

        protected override void updateFlag(BrirerixObjectModel model)
        {
            var craft = model as CraftObjectModel;
            // Non-craft models give null keys and so remove any flag.
            var keys = craft?.GetFinishedSlots();
            if (keys != null && keys.Count > 0)
            {
                // For example, 3 finished slots give Default, 4 give CraftingBig, and 0 remove the
                // flag.
                if (keys.Count <= 3)
                {
                    addFlag(model);
                }
                else
                {
                    addFlag(model, UIFlagData.FlagKeys.CraftingBig);
                }
            }
            else
            {
                removeFlag(model);
            }
        }

        protected override UIRootData initRootData(UIFlagData.FlagKeys key)
        {
            return UIDataUtils.CraftingFlagData(key == UIFlagData.FlagKeys.CraftingBig);
        }
    }
}
