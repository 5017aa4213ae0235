/*
 * Chooses the SoundData to play for game actions. For a given object id it looks up ObjectInfo and
 * either reads a sound key stored on the object (animal actions) or maps the object's groups to
 * fixed key names (craft, plant, trash, drops). Group checks run in a fixed order, so an object in
 * several groups gets the first match. A missing object info gives null.
 */
using Mivotix.Di;
using Brirerix.confs;
using Brirerix.items;
using Brirerix.model.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.sound;

namespace Brirerix.model.provider
{
    public class SoundProvider
    {
        [Inject] public SoundProxy       SoundProxy;
        [Inject] public BrirerixObjectProxy BrirerixObjectProxy;
        [Inject] public IItemInfoProvider ItemInfoProvider;

        public SoundData GetAnimalFeed(int animalId)
        {
            return getObjectSound(animalId, ObjectInfo.SOUND_FEED_KEY);
        }

        public SoundData GetAnimalHarvest(int animalId)
        {
            return getObjectSound(animalId, ObjectInfo.SOUND_HARVEST_KEY);
        }

        public SoundData GetAnimalClick(int animalId)
        {
            return getObjectSound(animalId, ObjectInfo.SOUND_CLICK_KEY);
        }

        /// <summary>
        /// The food group is checked before clothes, and any other craft falls back to
        /// "craft_other_start".
        /// </summary>
        public SoundData GetCraftStart(int craftId)
        {
            ObjectInfo objectInfo = BrirerixObjectProxy.GetObjectInfo(craftId);
            if (objectInfo == null) return null;

            if (objectInfo.HasGroupId(GroupIdConsts.CRAFT_FOOD_ID)) return SoundProxy.GetSound("craft_food_start");
            if (objectInfo.HasGroupId(GroupIdConsts.CRAFT_CLOTHES_ID)) return SoundProxy.GetSound("craft_clothes_start");
            
            return SoundProxy.GetSound("craft_other_start");
        }

        public SoundData GetCraftClick(int craftId)
        {
            ObjectInfo objectInfo = BrirerixObjectProxy.GetObjectInfo(craftId);
            if (objectInfo == null) return null;

            // The random flag is drawn before the group checks and picks between the two variants
            // of whichever group matches.
            bool rnd = Mat.RandomBoolean();

            if (objectInfo.HasGroupId(GroupIdConsts.CRAFT_FOOD_ID)) return SoundProxy.GetSound(rnd ? "craft_food_click0" : "craft_food_click1");
            if (objectInfo.HasGroupId(GroupIdConsts.CRAFT_CLOTHES_ID)) return SoundProxy.GetSound(rnd ? "craft_clothes_click0" : "craft_clothes_click1");
            
            return SoundProxy.GetSound(rnd ? "craft_other_click0" : "craft_other_click1");
        }

        /// <summary>
        /// Tree-group objects get the tree sound, and every other plant gets "plant_harvest".
        /// </summary>
        public SoundData GetPlantHarvest(int plantId)
        {
            ObjectInfo objectInfo = BrirerixObjectProxy.GetObjectInfo(plantId);
            if (objectInfo == null) return null;
            
            if (objectInfo.HasGroupId(GroupIdConsts.TREE_ID)) return SoundProxy.GetSound("tree_harvest");
            
            return SoundProxy.GetSound("plant_harvest");
        }

        /// <summary>
        /// Follows the same tree-or-plant split for seeding.
        /// </summary>
        public SoundData GetPlantSeed(int plantId)
        {
            ObjectInfo objectInfo = BrirerixObjectProxy.GetObjectInfo(plantId);
            if (objectInfo == null) return null;
            
            if (objectInfo.HasGroupId(GroupIdConsts.TREE_ID)) return SoundProxy.GetSound("tree_sew");
            
            return SoundProxy.GetSound("plant_sew");
        }

        /// <summary>
        /// Unlike the other lookups, this one has no fallback and returns null when none of the
        /// listed trash groups match.
        /// </summary>
        public SoundData GetTrashHarvest(int trashId)
        {
            ObjectInfo objectInfo = BrirerixObjectProxy.GetObjectInfo(trashId);
            if (objectInfo == null) return null;
            
            if (objectInfo.HasGroupId(GroupIdConsts.HOLE_ID)) return SoundProxy.GetSound("trash_hole");
            if (objectInfo.HasGroupId(GroupIdConsts.ROCK_ID)) return SoundProxy.GetSound("trash_rock");
            if (objectInfo.HasGroupId(GroupIdConsts.ROOT_ID)) return SoundProxy.GetSound("trash_root");
            if (objectInfo.HasGroupId(GroupIdConsts.STAMP_ID)) return SoundProxy.GetSound("trash_stamp");
            if (objectInfo.HasGroupId(GroupIdConsts.SWAMP_ID)) return SoundProxy.GetSound("trash_swamp");
            if (objectInfo.HasGroupId(GroupIdConsts.TRASH_TREE_ID)) return SoundProxy.GetSound("trash_tree");
            
            return null;
        }

        public SoundData GetDrop(ItemPoint item)
        {
            // A null item gives null.
            return item != null ? GetDrop(item.type, item.id) : null;
        }

        public SoundData GetDrop(int type, int id)
        {
            // The diamond, coin and xp elements map directly, with no info lookup. Other elements
            // and types go on to the group test.
            if (type == ItemType.ELEMENT)
            {
                if (id == ElementConsts.DIAMOND_ID) return SoundProxy.GetSound("drop_diamonds");
                if (id == ElementConsts.COINS_ID) return SoundProxy.GetSound("drop_coins");
                if (id == ElementConsts.XP_ID) return SoundProxy.GetSound("drop_xp");
            }
            
            ItemInfo info = ItemInfoProvider.getInfo(type, id);
            
            // Tools-group items get "drop_tools". Everything else, including items with no info,
            // gets "drop_other".
            if (info != null && info.HasGroupId(GroupIdConsts.TOOLS_RESOURCE_ID)) return SoundProxy.GetSound("drop_tools");
                
            return SoundProxy.GetSound("drop_other");
        }

        /// <summary>
        /// Returns null when the object is missing, the action key is empty, or the object has no
        /// sound for that key.
        /// </summary>
        private SoundData getObjectSound(int objectId, string actionKey)
        {
            ObjectInfo objectInfo = BrirerixObjectProxy.GetObjectInfo(objectId);
            if (objectInfo == null) return null;
            if (string.IsNullOrEmpty(actionKey)) return null;

            string soundKey = objectInfo.GetSound(actionKey);
            if (string.IsNullOrEmpty(soundKey)) return null;

            return SoundProxy.GetSound(soundKey);
        }
    }
}
