/*
 * Groups the signal channels for crafting events, each created along with its CraftSignals
 * instance. All but four carry the craft object model together with a slot model.
 */
using Brirerix.model.proxy.craft;
using org.osflash.signals;

namespace Brirerix.objects
{
    /// <summary>
    /// Marked Obsolete, so any code that refers to this class is warned about it.
    /// </summary>
    [System.Obsolete]
    public class CraftSignals
    {
        public Signal<CraftObjectModel, CraftSlotModel> HARVEST = new Signal<CraftObjectModel, CraftSlotModel>();

        /// <summary>
        /// Carries only the craft object, like StartCraft and FinishAllCraft.
        /// </summary>
        public Signal<CraftObjectModel> SKIP = new Signal<CraftObjectModel>();

        public Signal<CraftObjectModel, CraftSlotModel> SlotFinished = new Signal<CraftObjectModel, CraftSlotModel>();

        public Signal<CraftObjectModel, CraftSlotModel> SLOT_STATE_CHANGED =
            new Signal<CraftObjectModel, CraftSlotModel>();

        /// <summary>
        /// Passes an int with the craft object instead of a slot model, so its listeners take a
        /// different parameter list from the slot signals.
        /// </summary>
        public Signal<CraftObjectModel, int> SLOT_MODEL_CHANGED = new Signal<CraftObjectModel, int>();
        public Signal<CraftObjectModel, CraftSlotModel> SLOT_BUYED = new Signal<CraftObjectModel, CraftSlotModel>();

        public Signal<CraftObjectModel, CraftSlotModel> SlotCollected =
            new Signal<CraftObjectModel, CraftSlotModel>();

        public Signal<CraftObjectModel, CraftSlotModel> ADD_TASK = new Signal<CraftObjectModel, CraftSlotModel>();
        public Signal<CraftObjectModel> StartCraft = new Signal<CraftObjectModel>();
        public Signal<CraftObjectModel> FinishAllCraft = new Signal<CraftObjectModel>();

        public Signal<CraftObjectModel, CraftSlotModel> BUY_SLOT_START = new Signal<CraftObjectModel, CraftSlotModel>();

        public Signal<CraftObjectModel, CraftSlotModel> BUY_SLOT_DECLINE =
            new Signal<CraftObjectModel, CraftSlotModel>();
    }
}
