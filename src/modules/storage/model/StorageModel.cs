/*
 * Describes one storage: its id, display keys, the item groups it holds and an ordered list of
 * levels. The level field is an index into levels. current_level, prev_level, next_level and
 * isLastLevel all derive from it, so levels must be set before level is read through them. The
 * group checks decide which items belong to the storage.
 */
using System.Collections.Generic;
using Brirerix.conditions;
using Brirerix.items;
using Brirerix.model.items;
using Brirerix.model.provider;

namespace Brirerix.modules.storage.model
{
    public class StorageModel
    {
        private int _id;
        
        private string _linkKey;
        
        public List<int> groups = new List<int>();
        
        private string _icon;

        private string _uiKey;

        /// <summary>
        /// Index into _levels, starting at 0.
        /// </summary>
        private int _level;
        
        private ConditionsGroup _viewConditions;

        private List<StorageModelLevel> _levels = new List<StorageModelLevel>();
        
        public virtual int id{
            get{ return _id; }
            set{ _id = value; }
        }

        public virtual string linkKey{
            get{ return _linkKey; }
            set{ _linkKey = value; }
        }

        public virtual string icon{
            get{ return _icon; }
            set{ _icon = value; }
        }

        public virtual string uiKey{
            get{ return _uiKey; }
            set{ _uiKey = value; }
        }

        public virtual ConditionsGroup viewConditions{
            // Write-only; the conditions are read only through view_accept.
            set{ _viewConditions = value; }
        }

        public virtual List<StorageModelLevel> levels{
            get{ return _levels; }
            set{ _levels = value; }
        }

        public virtual bool view_accept
        {
            // With no conditions set, the storage is always viewable.
            get { return _viewConditions == null || _viewConditions.isTrue; }
        }

        public virtual int level{
            get{ return _level; }
            set{ _level = value; }
        }

        public virtual bool isLastLevel{
            // With three levels, level 2 gives 3 <= 3, so this is true and next_level is null.
            get{ return _levels.Count <= _level + 1; }
        }

        public virtual StorageModelLevel current_level{
            // Throws ArgumentOutOfRangeException when level is not a valid index into levels.
            get{ return _levels[_level]; }
        }

        public virtual StorageModelLevel prev_level{
            get{ return _level > 0 ? _levels[_level - 1] : null; }
        }
        
        public virtual StorageModelLevel next_level{
            get{ return _levels.Count > (_level + 1) ? _levels[_level + 1] : null; }
        }

        public virtual bool hasGroup(int groupId){
            return groups.IndexOf(groupId) != -1;
        }
        
        public virtual bool hasSomeGroup(System.Collections.Generic.List<int> groups){
            // A null or empty list matches nothing.
            if (groups != null && groups.Count > 0){
                foreach (int groupId in groups){
                    if (hasGroup(groupId)){
                        return true;
                    }
                }
            }
            return false;
        }

        public virtual List<ItemPoint> getContainsItems(List<ItemPoint> items, IItemInfoProvider itemInfoProvider){
            List<ItemPoint> result = new List<ItemPoint>();
            // Keeps, in input order, the items whose info shares at least one group with this
            // storage: storage groups [3, 4] and item groups [4, 9] match.
            for (int i = 0, l = items.Count; i < l; ++i){
                ItemPoint item = items[i];
                ItemInfo info = itemInfoProvider.getInfo(item, true);
                if (hasSomeGroup(info.Groups))
                    result.Add(item);
            }
            return result;
        }
    }
}
