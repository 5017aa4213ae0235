/*
 * Stores the awards expected from clearing the trash object trashId. SynchHandle compares them
 * with the received list through ItemUtils.isEquals and logs error 701 with that id if they
 * differ.
 */
using Brirerix.items;
using Brirerix.logSystem;
using System.Collections.Generic;

namespace Brirerix.controller.serverSynchronizer
{
    internal class SynchTrashHarvest : SynchHandler<List<ItemPoint>>
    {
        [Mivotix.Di.Inject] public LogFacade LogFacade;

        private List<ItemPoint> _awards;
        private int _trashId;

        public SynchTrashHarvest(){}

        public SynchTrashHarvest Init(int trashId, List<ItemPoint> awards)
        {
            _trashId = trashId;
            _awards = awards;

            return this;
        }

        protected override void SynchHandle(List<ItemPoint> awards)
        {
            if (!ItemUtils.isEquals(_awards, awards, true))
            {
                // Only the trash id is reported, not the lists.
                LogFacade.AppError(701, string.Format("TrashHarvestDesync trashId={0}", _trashId));
            }
        }
    }
}
