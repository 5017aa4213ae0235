/*
 * Flags box objects whose slot is in state 3. When BoxSignals reports a slot change, the slot's
 * object model is looked up through BoxProxy and re-evaluated.
 */
using Brirerix.gui.core;
using Brirerix.model.box;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.controller.flags
{
    public class FlagsBox : FlagsController
    {
        [Inject]
        public BoxProxy BoxProxy;

        [Inject]
        public BoxSignals BoxSignals;

        protected override void init()
        {
            BoxSignals.SlotStateChanged.add(slotStateChanged);
        }

        private void slotStateChanged(int slotIndex)
        {
            var om = BoxProxy.GetObjectModel(slotIndex);
            if (om != null)
            {
                updateFlag(om);
            }
        }

        protected override void updateFlag(objects.BrirerixObjectModel model)
        {
            // Models that are not BoxObjectModel are ignored, and any existing flag is left as is.
            if (!(model is BoxObjectModel box))
            {
                return;
            }

            // A missing slot returns early without removing the flag.
            var slot = BoxProxy.GetSlotModel(box.BoxSlotIndex, false);
            if (slot == null)
            {
                return;
            }
            // Only state 3 adds the flag; every other state removes it.
            if (slot.State == 3)
            {
                addFlag(model);
            }
            else
            {
                removeFlag(model);
            }
        }

        protected override UIRootData initRootData(UIFlagData.FlagKeys key)
        {
            return UIDataUtils.BoxFlagData();
        }
    }
}
