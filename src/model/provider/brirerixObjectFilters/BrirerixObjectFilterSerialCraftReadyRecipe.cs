/*
 * Matches the serial craft object with id `CraftId` when any finished product in its `Store` has a
 * recipe listed in `RecipeIds`. The first listed product found ends the search.
 */
using System.Collections.Generic;
using Brirerix.model.proxy.craft;
using Brirerix.objects;

namespace Brirerix.model.provider.brirerixObjectFilters
{
    public class BrirerixObjectFilterSerialCraftReadyRecipe : BrirerixObjectFilterAbstract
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

            foreach (SerialCraftObjectModel.Product product in serialCraft.Store)
            {
                if (RecipeIds.Contains(product.RecipeId))
                    return true;
            }
            return false;
        }
    }
}
