/*
 * Matches the parallel craft object with id `CraftId` that has an open slot in `SlotState`,
 * optionally with a recipe from `RecipeIds`.
 */
using System.Collections.Generic;
using Brirerix.model.proxy.parallel;
using Brirerix.objects;

namespace Brirerix.model.provider.brirerixObjectFilters
{
    public class BrirerixObjectFilterParalCraftRecipe : BrirerixObjectFilterAbstract
    {
        public int         CraftId;
        public List<int>   RecipeIds;
        public byte        SlotState;

        protected override bool IsValide(BrirerixObjectModel brirerixObjectModel)
        {
            if (brirerixObjectModel.Id != CraftId)
                return false;

            ParalCraftObjectModel  paralCraft = brirerixObjectModel as ParalCraftObjectModel;
            if (paralCraft == null)
                return false;

            foreach (ParalCraftSlotModel slot in paralCraft.OpenSlots.Values)
            {
                if (slot.State != SlotState)
                    continue;

                // For state 0 the recipe is ignored and `RecipeIds` is never read. For other
                // states the slot's recipe must be listed. Example: with `SlotState` 2 and
                // `RecipeIds` {5}, a slot (2, 7) is skipped and a slot (2, 5) matches.
                if (SlotState == 0)
                    return true;

                if (RecipeIds.Contains(slot.RecipeId))
                    return true;
            }
            return false;
        }
    }
}
