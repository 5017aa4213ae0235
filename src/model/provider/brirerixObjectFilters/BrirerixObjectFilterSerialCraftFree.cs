/*
 * Matches the serial craft object with id `CraftId` that reports a free slot; any other object
 * gives false.
 */
using Brirerix.model.proxy.craft;
using Brirerix.objects;

namespace Brirerix.model.provider.brirerixObjectFilters
{
    public class BrirerixObjectFilterSerialCraftFree : BrirerixObjectFilterAbstract
    {
        public int CraftId;

        protected override bool IsValide(BrirerixObjectModel brirerixObjectModel)
        {
            if (brirerixObjectModel.Id != CraftId)
                return false;

            SerialCraftObjectModel serialCraft = brirerixObjectModel as SerialCraftObjectModel;
            return serialCraft != null && serialCraft.HasFreeSlot;
        }
    }
}
