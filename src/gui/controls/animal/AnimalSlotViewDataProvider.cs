/*
 * Data shared by an animal slot and its state sub-views: the farm, the slot index, the resolved
 * animal and whether view changes animate.
 */
using Brirerix.model.proxy.farms;

namespace Brirerix.gui.controls.animal
{
    public class AnimalSlotViewDataProvider
    {
        public AnimalObjectModel AnimalModel;
        public int Index;
        public FarmObjectModel FarmModel;
        public int AnimalId;
        public bool UseTransition;
        

        public int AnimalUid
        {
            // An index outside the farm's uid list yields -1, meaning no animal sits in this slot.
            get { return Index >= 0 && Index < FarmModel.AnimalUids.Count ? FarmModel.AnimalUids[Index] : -1; }
        }
    }
}
