/*
 * Stores the awards expected from harvesting the object identified by respId. SynchHandle compares
 * them with the received list through ItemUtils.isEquals and logs error 602 with that id when they
 * differ.
 */
using Brirerix.items;
using Brirerix.logSystem;
using System.Collections.Generic;

namespace Brirerix.controller.serverSynchronizer
{
    internal class SynchRespObjHarvest : SynchHandler<List<ItemPoint>>
    {
        [Mivotix.Di.Inject] public LogFacade LogFacade;

        private List<ItemPoint> _awards;
        private int _respId;

        public SynchRespObjHarvest(){}

        public SynchRespObjHarvest Init(int respId, List<ItemPoint> awards)
        {
            _respId = respId;
            _awards = awards;

            return this;
        }

        protected override void SynchHandle(List<ItemPoint> awards)
        {
            if (!ItemUtils.isEquals(_awards, awards, true))
            {
                // The message names the object only, not the lists.
                LogFacade.AppError(602, string.Format("RespObjHarvestDesync respId={0}", _respId));
            }
        }
    }
}
