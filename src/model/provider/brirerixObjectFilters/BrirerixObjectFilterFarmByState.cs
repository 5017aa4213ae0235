/*
 * Matches farms for `AnimalId` that also hold an animal in `TargetState`. `AnimalDataProvider`
 * must be injected, because it is called without a null check once the id matches.
 */
using Brirerix.model.proxy.farms;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.model.provider.brirerixObjectFilters
{
    public class BrirerixObjectFilterFarmByState : BrirerixObjectFilterAbstract
    {
        [Inject]
        public AnimalDataProvider AnimalDataProvider;
        public int         AnimalId;
        public AnimalState TargetState;

        protected override bool IsValide(BrirerixObjectModel brirerixObjectModel)
        {
            FarmObjectModel farm = brirerixObjectModel as FarmObjectModel;
            return farm != null && farm.FarmInfo.AnimalId == AnimalId && AnimalDataProvider.HasAnimalInState(farm, TargetState);
        }
    }
}
