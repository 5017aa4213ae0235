/*
 * Registry of storage models keyed by storage id, with a second index from item group id to the
 * storage that lists that group. addModel fills both indexes. The capacity and level queries then
 * read a model's current or next level and assume the id was registered. Localization links for
 * storage headers and upgrade buttons are built lazily per id and then reused. Filter lists per
 * storage are not filled here; callers add them through the filters property, which hands out the
 * backing dictionary itself.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.items;
using Brirerix.model.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.modules.storage.model;

namespace Brirerix.model.proxy {
    public class StorageProxy
    {
        public int AlmostFullStorageId = -1;

        private Dictionary<int, StorageModel> _info = new Dictionary<int, StorageModel>();

        /// <summary>
        /// Maps a group id to its storage; when two storages list the same group, the one added
        /// last wins.
        /// </summary>
        private Dictionary<int, StorageModel> _groups = new Dictionary<int, StorageModel>();

        private Dictionary<int, List<StorageFilterModel>> _filters = new Dictionary<int, List<StorageFilterModel>>();

        private Dictionary<int, TextData> _names = new Dictionary<int, TextData>();
        
        private Dictionary<int, TextData> _btns = new Dictionary<int, TextData>();

        public virtual Dictionary<int, List<StorageFilterModel>> filters{
            get{ return _filters; }
        }

        public TextData GetNameLink(int storageId){
            if (!_names.ContainsKey(storageId))
            {
                // Created once per id and cached, so every call for id 3 returns the same
                // TextData, with link WindowStorage.Head.3.
                _names[storageId] = new TextData
                {
                    TextLink = "WindowStorage.Head." + storageId
                };
            }
            return _names[storageId];
        }
        
        public TextData GetBtnLink(int storageId){
            if (!_btns.ContainsKey(storageId))
            {
                // Same caching as GetNameLink, with the WindowStorage.BtnUpgrade. prefix.
                _btns[storageId] = new TextData
                {
                    TextLink = "WindowStorage.BtnUpgrade." + storageId
                };
            }
            return _btns[storageId];
        }

        public virtual int TotalSpace(int id){
            // Dereferences the model and its current level directly, so the id must have been
            // added through addModel.
            return GetModel(id).current_level.capacity;
        }

        public virtual bool IsLastStorageLevel(int storage_id){
            return GetModel(storage_id).next_level == null;
        }

        public virtual bool IsUpgradeItem(int type, int id, int storage_id){
            StorageModel model = GetModel(storage_id);
            // At the last level there is nothing to upgrade, so no item counts as an upgrade item.
            if (model.next_level != null){
                List<ItemPoint> list = model.next_level.cost;
                // Matches on both type and id; the amounts in the cost entries are not compared.
                for (int i = 0, l = list.Count; i < l; ++i){
                    ItemPoint item = list[i];
                    if (item.type == type && item.id == id)
                        return true;
                }
            }
            return false;
        }
        
        public bool HasAnyUpgrade(){
            // Checks only storages 1 and 2, the values of StorageTypes.STORAGE and WAREHOUSE; both
            // must be registered, and a level above 0 means past the first level.
            return this.GetModel(1).level > 0 || this.GetModel(2).level > 0;
        }

        public virtual void addModel(StorageModel storage){
            // Re-adding an id replaces the model and re-points the groups it lists, but any group
            // the old model listed and the new one does not still points to the old model.
            _info[storage.id] = storage;
            foreach (int group in storage.groups){
                _groups[group] = storage;
            }
        }

        /// <summary>
        /// Все категории данного склада
        /// </summary>
        public virtual List<StorageFilterModel> GetStorageFilters(int id){
            return _filters.Get(id);
        }

        public virtual StorageModel GetModel(int id){
            return _info.Get(id);
        }


        public virtual int GetStorageCapacity(int id){
            return GetModel(id).current_level.capacity;
        }

        /// <summary>
        /// Возвращает максимальное кол-во слотов для данной группы
        /// </summary>
        public int GetLimit(int groupId){
            // Returns the capacity of the first model in _info order that has the group, which can
            // differ from _groups when several storages share a group; returns -1 when none has
            // it.
            foreach (StorageModel model in _info.Values){
                if (model != null){
                    if (model.hasGroup(groupId)){
                        return model.current_level.capacity;
                    }
                }
            }
            return -1;
        }

        public Dictionary<int, StorageModel>.ValueCollection GetStorages(){
            // A live view of the registered models, not a copy.
            return _info.Values;
        }

        public StorageModel GetStoragesByGroup(int groupId){
            return _groups.Get(groupId);
        }

        public List<StorageModel> GetStoragesByGroups(List<int> groupIds){
            if (groupIds == null || groupIds.Count == 0)
                throw new System.ArgumentException("Uncorrect groupIds!");
            
            List<StorageModel> result = new List<StorageModel>();
            // Groups with no storage are skipped and each storage is added once, so groups [10,
            // 11] held by one storage give a single entry.
            foreach (int groupId in groupIds){
                StorageModel s = GetStoragesByGroup(groupId);
                if (s != null && result.IndexOf(s) == -1)
                    result.Add(s);
            }
            return result;
        }

        public List<int> GetStorageIdsByGroups(System.Collections.Generic.List<int> groupIds){
            if (groupIds == null || groupIds.Count == 0)
                throw new System.ArgumentException("Incorrect groupIds!");
            
            System.Collections.Generic.List<int> res = new System.Collections.Generic.List<int>();
            // Same walk as GetStoragesByGroups, but collects distinct storage ids instead of
            // models.
            foreach (int groupId in groupIds){
                StorageModel s = GetStoragesByGroup(groupId);
                if (s != null && res.IndexOf(s.id) == -1)
                    res.Add(s.id);
            }
            return res;
        }
    }
}
