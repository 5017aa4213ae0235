/*
 * Matches the parallel craft object with id `CraftId` that reports a waiting slot; both checks
 * must pass.
 */
using Brirerix.model.proxy.parallel;
using Brirerix.objects;

namespace Brirerix.model.provider.brirerixObjectFilters
{
    public class BrirerixObjectFilterParalCraftFree : BrirerixObjectFilterAbstract
    {
        public int CraftId;

        protected override bool IsValide(BrirerixObjectModel brirerixObjectModel)
        {
            if (brirerixObjectModel.Id != CraftId)
                return false;

            ParalCraftObjectModel  paralCraft = brirerixObjectModel as ParalCraftObjectModel;
            return paralCraft != null && paralCraft.HasWaitingSlot;
        }
    }
}
