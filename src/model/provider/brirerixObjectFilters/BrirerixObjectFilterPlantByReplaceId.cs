/*
 * Matches plants whose `ReplaceObjectId` equals `ReplaceId`, which is the value
 * `GetObjectParentId` returns for plants.
 */
using Brirerix.model.proxy.plant;
using Brirerix.objects;

namespace Brirerix.model.provider.brirerixObjectFilters
{
    public class BrirerixObjectFilterPlantByReplaceId : BrirerixObjectFilterAbstract
    {
        public int ReplaceId;

        protected override bool IsValide(BrirerixObjectModel brirerixObjectModel)
        {
            PlantObjectModel plant = brirerixObjectModel as PlantObjectModel;
            return plant != null && ReplaceId == plant.PlantInfo.ReplaceObjectId;
        }
    }
}
