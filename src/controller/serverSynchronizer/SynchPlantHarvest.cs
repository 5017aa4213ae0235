/*
 * Stores the awards expected from harvesting a plant. SynchHandle compares them with the received
 * list through ItemUtils.isEquals and logs error 501 with the plant id on a mismatch.
 */
using Brirerix.items;
using Brirerix.logSystem;
using System.Collections.Generic;

namespace Brirerix.controller.serverSynchronizer
{
    internal class SynchPlantHarvest : SynchHandler<List<ItemPoint>>
    {
        [Mivotix.Di.Inject] public LogFacade LogFacade;

        private List<ItemPoint> _awards;
        private int _plantId;

        public SynchPlantHarvest(){}

        public SynchPlantHarvest Init(int plantId, List<ItemPoint> awards)
        {
            _plantId = plantId;
            _awards = awards;

            return this;
        }

        protected override void SynchHandle(List<ItemPoint> awards)
        {
            if (!ItemUtils.isEquals(_awards, awards, true))
            {
                // Only the plant id is reported; the lists themselves are not logged.
                LogFacade.AppError(501, string.Format("PlantHarvestDesync plantId={0}", _plantId));
            }
        }
    }
}
