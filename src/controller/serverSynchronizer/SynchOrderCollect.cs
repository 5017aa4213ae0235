/*
 * Init records the awards expected for an order slot. When SynchHandle receives the actual award
 * list, it compares the two with ItemUtils.isEquals and logs error 301 naming the slot if they
 * differ.
 */
using Brirerix.items;
using Brirerix.logSystem;
using Brirerix.model.orders;
using System.Collections.Generic;

namespace Brirerix.controller.serverSynchronizer
{
    internal class SynchOrderCollect : SynchHandler<List<ItemPoint>>
    {
        [Mivotix.Di.Inject] public LogFacade LogFacade;

        private List<ItemPoint> _awards;
        private int _slotId;

        public SynchOrderCollect(){}

        public SynchOrderCollect Init(int slotId, List<ItemPoint> awards)
        {
            _slotId = slotId;
            _awards = awards;

            return this;
        }

        protected override void SynchHandle(List<ItemPoint> awards)
        {
            if (!ItemUtils.isEquals(_awards, awards, true))
            {
                // Only the slot id is reported, not the differing lists.
                LogFacade.AppError(301, string.Format("OrderCollectDesync slotId={0}", _slotId));
            }
        }
    }
}
