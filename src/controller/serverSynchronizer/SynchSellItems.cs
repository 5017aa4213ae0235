/*
 * Stores the sold item and the awards expected for selling it. SynchHandle compares those awards
 * with the received list via ItemUtils.isEquals and logs error 103 with the item's id on a
 * mismatch.
 */
using Brirerix.items;
using Brirerix.logSystem;
using System.Collections.Generic;

namespace Brirerix.controller.serverSynchronizer
{
    internal class SynchSellItems : SynchHandler<List<ItemPoint>>
    {
        [Mivotix.Di.Inject] public LogFacade LogFacade;

        private List<ItemPoint> _awards;
        private ItemPoint _item;

        public SynchSellItems(){}

        public SynchSellItems Init(ItemPoint item, List<ItemPoint> awards)
        {
            _item = item;
            _awards = awards;

            return this;
        }

        protected override void SynchHandle(List<ItemPoint> awards)
        {
            if (!ItemUtils.isEquals(_awards, awards, true))
            {
                // The message reports the sold item's id, not the award lists.
                LogFacade.AppError(103, string.Format("SellItemDesync item.id={0}", _item.id));
            }
        }
    }
}
