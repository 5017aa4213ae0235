/*
 * Matches plant objects whose `Id` equals `PlantId` and whose current state equals `TargetState`.
 */
using Brirerix.model.proxy.plant;
using Brirerix.objects;

namespace Brirerix.model.provider.brirerixObjectFilters
{
    public class BrirerixObjectFilterPlant : BrirerixObjectFilterAbstract
    {
        public int         PlantId;
        public PlantStates TargetState;

        protected override bool IsValide(BrirerixObjectModel brirerixObjectModel)
        {
            PlantObjectModel plant = brirerixObjectModel as PlantObjectModel;
            return plant != null && PlantId == plant.Id && plant.State == TargetState;
        }
    }
}
