/*
 * Ordered slot definitions of one slot group, with counts of all slots and of those open by
 * default.
 */
using System.Collections.Generic;
using System.Linq;
using Brirerix.confs;
using Brirerix.items;

namespace Brirerix.model.proxy.parallel
{
    public class ParalCraftSlotGroupInfo
    {
        public readonly List<ParalCraftSlotInfo> Slots = new List<ParalCraftSlotInfo>();

        public int SlotsCount
        {
            get { return Slots.Count; }
        }

        public int OpenSlotsCountDefault
        {
            // Counts slots flagged IsDefault wherever they sit in the list.
            get { return Slots.Count(x => x.IsDefault); }
        }

        public int Id { get; set; }
    }
}
