/*
 * Matches the serial craft object with id `CraftId` when any recipe in its `Waiting` sequence is
 * listed in `RecipeIds`. The first listed recipe found ends the search.
 */
using System.Collections.Generic;
using Brirerix.model.proxy.craft;
using Brirerix.objects;

namespace Brirerix.model.provider.brirerixObjectFilters
{
    public class BrirerixObjectFilterSerialCraftWaitingRecipe : BrirerixObjectFilterAbstract
    {
        public int       CraftId;
        public List<int> RecipeIds;

        protected override bool IsValide(BrirerixObjectModel brirerixObjectModel)
        {
            if (brirerixObjectModel.Id != CraftId)
                return false;

            SerialCraftObjectModel serialCraft = brirerixObjectModel as SerialCraftObjectModel;
            if (serialCraft == null)
                return false;

            foreach (int recipeId in serialCraft.Waiting)
            {
                if (RecipeIds.Contains(recipeId))
                    return true;
            }
            return false;
        }
    }
}
