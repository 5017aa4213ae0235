/*
 * Holds parallel-craft configuration, looked up by model id and by slot group id, plus slot view
 * data by string key and a record of which asset bundle and prefab pairs have been marked loaded.
 * Slot configuration for an object is reached through model, craft info, clamped slot group id,
 * group, then slot.
 */
using System.Collections.Generic;
using Brirerix.confs;
using Brirerix.modules.storage.model;
using Glib.utils;

namespace Brirerix.model.proxy.parallel
{
    public class ParalCraftProxy
    {
        public readonly Dictionary<int, ParalCraftInfo> Infos = new Dictionary<int, ParalCraftInfo>();
        public readonly Dictionary<int, ParalCraftSlotGroupInfo> SlotGroups = new Dictionary<int, ParalCraftSlotGroupInfo>();
        public readonly Dictionary<string, ParalCraftSlotViewInfo> SlotViews = new Dictionary<string, ParalCraftSlotViewInfo>();
        private readonly Dictionary<string, bool> _isLoaded = new Dictionary<string, bool>();

        public ParalCraftInfo GetCraftInfo(int modelId)
        {
            return Infos.ContainsKey(modelId) ? Infos[modelId] : null;
        }

        public ParalCraftSlotGroupInfo GetSlotsGroupInfo(int slotsGroupId)
        {
            return SlotGroups.Get(slotsGroupId);
        }

        public ParalCraftSlotGroupInfo GetSlotsGroupInfo(ParalCraftObjectModel model)
        {
            if (model == null) return null;
            // Throws if the model's main module info is not parallel-craft info.
            var groupId = model.ParalCraftInfo.ModelInfo.GetSlotGroupId(model.SlotsGroupIndex);
            return GetSlotsGroupInfo(groupId);
        }

        public ParalCraftSlotInfo GetSlotInfo(ParalCraftObjectModel model, int index)
        {
            var group = GetSlotsGroupInfo(model);
            // index is a position in the group's Slots list, so an out-of-range index throws; a
            // missing group gives null.
            return group?.Slots[index];
        }

        public bool IsLoaded(string assetBundle, string prefabId)
        {
            // The key joins bundle and prefab with a space, e.g. "ui" and "icon" become "ui icon";
            // only its presence matters.
            return _isLoaded.ContainsKey(assetBundle + " " + prefabId);
        }

        public void AddToLoad(string assetBundle, string prefabId)
        {
            _isLoaded[assetBundle + " " + prefabId] = true;
        }
    }
}
