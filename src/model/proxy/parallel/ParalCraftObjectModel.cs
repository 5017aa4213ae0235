/*
 * Runtime model of a placed parallel-craft object. init loads the PARAL_CRAFT module's slot state
 * from the saved state, or starts with an empty one. The properties then read that slot dictionary
 * to tell which slots are open and which are processing, complete or waiting. SlotsGroupIndex
 * selects which configured slot group applies.
 */
using System.Collections.Generic;
using System.Linq;
using Brirerix.confs;
using Brirerix.gameObjs;
using Brirerix.objects;

namespace Brirerix.model.proxy.parallel
{
    public class ParalCraftObjectModel : BrirerixObjectModel
    {
        public ParalCraftStateModel ParalCraftStateModel;
        public int SlotsGroupIndex;

        public ParalCraftObjectInfo ParalCraftInfo
        {
            // Null when there is no Info or its main module is some other type.
            get { return Info?.MainModuleInfo as ParalCraftObjectInfo; }
        }

        public int OpenSlotsCount
        {
            // Assumes init has run; unlike OpenSlots it has no null guard.
            get { return ParalCraftStateModel.Slots.Count; }
        }

        public Dictionary<int, ParalCraftSlotModel> OpenSlots
        {
            get { return (ParalCraftStateModel == null) ? null : ParalCraftStateModel.Slots; }
        }

        public bool HasWorkingSlot
        {
            get
            {
                // A null slot map makes the lifted comparison null > 0 evaluate to false, as in
                // the two checks below.
                return OpenSlots?.Values.Count(x => x.State == ParalCraftSlotState.PROCESS) > 0;
            }
        }

        public bool HasReadySlot
        {
            get
            {
                return OpenSlots?.Values.Count(x => x.State == ParalCraftSlotState.COMPLETE) > 0;
            }
        }

        public bool HasWaitingSlot
        {
            get
            {
                return OpenSlots?.Values.Count(x => x.State == ParalCraftSlotState.WAITING) > 0;
            }
        }

        public bool IsSlotOpen(int slotIndex)
        {
            return ParalCraftStateModel?.Slots.ContainsKey(slotIndex) == true;
        }


        public int FirstWaitingSlotIndex {
            get {
                // -1 means no waiting slot; otherwise the index of the first waiting slot in
                // enumeration order.
                return HasWaitingSlot
                    ? ParalCraftStateModel.Slots.Values.First(x => x.State == ParalCraftSlotState.WAITING).Index
                    : -1;
            }
        }

        protected override void init(StateModel stateModel, int currentTime)
        {
            base.init(stateModel, currentTime);

            ParalCraftStateModel = stateModel.GetInfo<ParalCraftStateModel>(ModuleId.PARAL_CRAFT.id) ?? new ParalCraftStateModel();
        }

        public void AddSlotToOpened(int index)
        {
            if(ParalCraftStateModel.Slots.ContainsKey(index)) return;
            // Adding is idempotent; a new slot starts with the default State and RecipeId -1.
            ParalCraftStateModel.Slots.Add(index, new ParalCraftSlotModel { Index = index});
        }
    }
}
