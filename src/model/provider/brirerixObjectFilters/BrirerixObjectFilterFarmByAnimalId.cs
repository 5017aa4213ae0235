/*
 * Matches farm objects whose farm info names the given `AnimalId`; objects of any other type do
 * not match.
 */
using Brirerix.model.proxy.farms;
using Brirerix.objects;

namespace Brirerix.model.provider.brirerixObjectFilters
{
    public class BrirerixObjectFilterFarmByAnimalId : BrirerixObjectFilterAbstract
    {
        public int AnimalId;

        protected override bool IsValide(BrirerixObjectModel brirerixObjectModel)
        {
            FarmObjectModel farm = brirerixObjectModel as FarmObjectModel;
            return farm != null && farm.FarmInfo.AnimalId == AnimalId;
        }
    }
}
