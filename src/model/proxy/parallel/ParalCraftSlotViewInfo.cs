/*
 * View data for one slot state: asset bundle, prefab id and animation names.
 */
using System.Collections.Generic;

namespace Brirerix.model.proxy.parallel
{
    
    public class ParalCraftSlotViewInfo
    {
        public string slotState;

        public string AssetBundleName;
        public string UnityPrefabId;
        public List<string> AnimationNames;
    }
}
