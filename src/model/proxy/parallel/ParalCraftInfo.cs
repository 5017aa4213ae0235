/*
 * Configuration of one parallel-craft model: its id, craft group and ordered slot group ids.
 */
using System.Collections.Generic;
using System.Linq;
using Brirerix.confs;
using Brirerix.confs.craft;
using Brirerix.items;

namespace Brirerix.model.proxy.parallel
{
    public class ParalCraftInfo
    {
        public int Id { get; set; }
        public CraftGroupInfo CraftGroup { get; set; }
        public List<int> SlotGroupIds { get; set; }

        public int GetSlotGroupId(int groupIndex)
        {
            // An index past the end reuses the last id: ids [10, 20] with index 5 give 20.
            return (groupIndex >= SlotGroupIds.Count) ? SlotGroupIds.Last() : SlotGroupIds[groupIndex];
        }
    }
}
