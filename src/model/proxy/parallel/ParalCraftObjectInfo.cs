/*
 * Main-module info for parallel-craft objects; it forwards CraftGroup to ModelInfo, which must be
 * set first, and reports storage as disabled.
 */
using Brirerix.confs;
using Brirerix.confs.craft;
using Brirerix.items;

namespace Brirerix.model.proxy.parallel
{
    public class ParalCraftObjectInfo : MainModuleInfo
    {
        public ParalCraftInfo ModelInfo { get; set; }

        public CraftGroupInfo CraftGroup
        {
            get { return ModelInfo.CraftGroup; }
        }
        public override bool StoreEnable
        {
            get { return false; }
        }
    }
}
