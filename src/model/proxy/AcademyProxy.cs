/*
 * Holds the academy's configuration and per-item progress, and answers queries that combine them.
 * An item's info names its upgrade track, the item's state record gives its current level, and
 * that track's level entry supplies card and resource prices, star bonuses and the card
 * background. Lookups take a strong flag: true raises ArgumentException for a missing key, while
 * false leaves the caller to test for absence. An item with no state record reports level -1, so
 * next-level queries for it land on level 0. GetNeedStars turns a box-open count into a star
 * threshold from BoxInfo.
 */
using UnityEngine;
using Brirerix.confs;
using Brirerix.model.academy;
using Brirerix.items;
using System;
using System.Collections.Generic;
using Glib.utils;
using Brirerix.gameObjs;
using Brirerix.objects;

namespace Brirerix.model.proxy
{
    public class AcademyProxy
    {   //model    
        /// <summary>
        /// Keyed by item id; each entry's UpgradeId selects a track in Upgrades.
        /// </summary>
        public Dictionary<int, AcademyItemInfo> ItemsInfos = new Dictionary<int, AcademyItemInfo>();
        public List<AcademyLevelInfo> Levels = new List<AcademyLevelInfo>();
        public Dictionary<int, AcademyUpgradeInfo> Upgrades = new Dictionary<int, AcademyUpgradeInfo>();
        /// <summary>
        /// Per-item progress keyed by item id; an item's Level here is where all price and bonus
        /// queries start.
        /// </summary>
        public Dictionary<int, AcademyItemStateModel> ItemStateModels = new Dictionary<int, AcademyItemStateModel>();

        /// <summary>
        /// Only true is ever stored, and UnlockItem removes the key, so presence alone marks a
        /// locked item.
        /// </summary>
        private Dictionary<int, bool> _itemsLocked = new Dictionary<int, bool>();
        
        //state    
        public TriggerInfo ActivateTrigger;
        /// <summary>
        /// Template item that GetBonusItem clones with the computed count.
        /// </summary>
        public ItemPoint Star;
        public AcademyBoxInfo BoxInfo;
        public bool IsActive = false;
        public int TimestampActivate = 0;
        public int BoxOpenCount = 0;
        public bool Locked = false;
        public int Level = 0;
        public int BoxMediatorId;
        public int BoxMediatorCellX=0;
        public int BoxMediatorCellY=0;
        public BrirerixObjectModel BoxObjectModel;
        public int GettedStars=0;

        public string GetCardBackground(ItemPoint item)
        {
            // The non-strict lookups keep an unknown item or track from raising. Any of those, or
            // a track id other than the three upgrade types, yields the empty string.
            AcademyItemInfo itemInfo = GetItemInfo(item.id, false);
            AcademyUpgradeInfo upgradeInfo = itemInfo != null ? GetUpgradeInfo(itemInfo.UpgradeId, false) : null;

            if (upgradeInfo != null)
                switch (upgradeInfo.Id)
                {
                    case AcademyItemType.WOOD_UPGRADE:
                        return "CardRecipeWood";
                    case AcademyItemType.IRON_UPGRADE:
                        return  "CardRecipeIron";
                    case AcademyItemType.GOLD_UPGRADE:
                        return  "CardRecipeGold";
                }

            return string.Empty;
        }

        // --- Action
        

        public void LockItem(int itemId)
        {
            _itemsLocked[itemId] = true;
        }
        public void UnlockItem(int itemId)
        {
            _itemsLocked.Remove(itemId);
        }

        public bool IsItemLocked(int itemId)
        {
            return _itemsLocked.ContainsKey(itemId) && _itemsLocked.Get(itemId);
        }

        // --- Getters

        public AcademyUpgradeInfo GetUpgradeInfo(int upgradeId, bool strong = true)
        {
            // Strict mode only rejects a missing key. With strong false the result comes straight
            // from the dictionary helper, and callers here test it for null.
            if (strong && !Upgrades.ContainsKey(upgradeId))
                throw new ArgumentException(string.Format("!Upgrades.ContainsKey({0})", upgradeId));

            return Upgrades.Get(upgradeId);
        }

        public AcademyItemInfo GetItemInfo(int itemId, bool strong = true)
        {
            if (strong && !ItemsInfos.ContainsKey(itemId))
                throw new ArgumentException(string.Format("!ItemsInfos.ContainsKey({0})", itemId));

            return ItemsInfos.Get(itemId);            
        }

        public AcademyItemStateModel GetItemStateModel(int itemId, bool strong = true)
        {
            if (strong && !ItemStateModels.ContainsKey(itemId))
                throw new ArgumentException(string.Format("!ItemStateModels.ContainsKey({0})", itemId));

            return ItemStateModels.Get(itemId);
        }

        public AcademyLevelInfo GetLevelInfo(int level, bool strong = true)
        {
            // Valid levels are 0 through Levels.Count - 1. For example, with 3 levels, level 3 or
            // -1 throws when strong and returns null otherwise.
            if (level < 0 || level >= Levels.Count)
            {
                if (strong)
                    throw new ArgumentException(string.Format("level<0 || level>=Levels.Count. level={0}", level));

                return null;
            }                

            return Levels[level];
        }

        public int GetItemLevel(int itemId)
        {
            AcademyItemStateModel itemState = GetItemStateModel(itemId, false);

            // -1 marks an item with no state record; the price queries turn it into level 0
            // through itemLevel + 1.
            return itemState != null ? itemState.Level : -1;
        }

        public AcademyUpgradeLevelInfo GetUpgradeLevelInfo(int upgradeId, int level)
        {
            AcademyUpgradeInfo upgradeInfo = GetUpgradeInfo(upgradeId, false);
            
            return upgradeInfo != null ? upgradeInfo.GetLevelInfo(level, false) : null;
        }

        public bool IsMaxRecipeLevel(int itemId)
        {
            // Uses strict lookups, so an unknown item or track raises ArgumentException. With a
            // track of 4 levels, an item at level 3 is at the maximum and an item with no state
            // (-1) is not.
            int itemLevel = GetItemLevel(itemId);

            AcademyItemInfo academyItemInfo = GetItemInfo(itemId);
            AcademyUpgradeInfo upgradeInfo = GetUpgradeInfo(academyItemInfo.UpgradeId);
            
            return itemLevel == upgradeInfo.Levels.Count - 1;
        }

        public ItemPoint GetCardUpgradePrice(int itemId)
        {
            int itemLevel = GetItemLevel(itemId);
            AcademyItemInfo academyItemInfo = GetItemInfo(itemId);
            // Prices always describe the next level: an item at level 2 is charged from level 3's
            // entry. Null comes back when the track has no entry there, as at the maximum.
            AcademyUpgradeLevelInfo upgradeLevelInfo = GetUpgradeLevelInfo(academyItemInfo.UpgradeId, itemLevel + 1);
            
            // The card cost is paid in the item's own recipe cards, counted by the level's Cards
            // value.
            return upgradeLevelInfo != null ? new ItemPoint(ItemType.RECIPE, itemId, upgradeLevelInfo.Cards) : null;
        }

        public ItemPoint GetResUpgradePrice(int itemId)
        {
            int itemLevel = GetItemLevel(itemId);
            AcademyItemInfo academyItemInfo = GetItemInfo(itemId);
            AcademyUpgradeLevelInfo upgradeLevelInfo = GetUpgradeLevelInfo(academyItemInfo.UpgradeId, itemLevel + 1);

            if (itemLevel == -1 && academyItemInfo.IsFree && upgradeLevelInfo != null) // Затычка что если карточка открыта (без покупки) то цены нет и на 1 левел цена = 0
                return upgradeLevelInfo.Price.cloneItem(0);

            // Otherwise the next level's configured Price is returned as is.
            return upgradeLevelInfo != null ? upgradeLevelInfo.Price : null;
        }

        public List<ItemPoint> GetTotalUpgradePrice(int itemId)
        {
            ItemPoint cardPrice = GetCardUpgradePrice(itemId);
            ItemPoint resPrice = GetResUpgradePrice(itemId);

            // Never returns an empty list: it is null when neither price exists, else it holds the
            // cards first and the resources second.
            if (cardPrice == null && resPrice == null)
                return null;

            List<ItemPoint> list = new List<ItemPoint>();
            if (cardPrice != null)
                list.Add(cardPrice);

            if (resPrice != null)
                list.Add(resPrice);

            return list;
        }

        /// <summary>
        /// Precondition: BoxInfo.Values must be non-empty. Past the end of the list, the last value
        /// grows by Inc per extra box. For example, with Values [3, 5, 8] and Inc 4, index 1 gives
        /// 5, index 3 gives 8 + 1 * 4 = 12, and index 4 gives 16.
        /// </summary>
        public int GetNeedStars(int boxOpenCount)
        {
            if (boxOpenCount < BoxInfo.Values.Count)
                return BoxInfo.Values[boxOpenCount];

            return BoxInfo.Values[BoxInfo.Values.Count - 1] + (boxOpenCount - BoxInfo.Values.Count + 1) * BoxInfo.Inc;
        }
        
        
        /// <summary>
        /// Bonus at the item's current level is the level's per-item bonus for the key times
        /// itemCount, e.g. 2 per item for 3 items gives 6. Unknown items, items with no state and
        /// missing level entries all give 0.
        /// </summary>
        public int GetBonusCount(int itemId, int itemCount, string key = "order")
        {
            AcademyItemInfo itemInfo = GetItemInfo(itemId, false);
            if (itemInfo == null)
                return 0;

            int itemLevel = GetItemLevel(itemId);
            if (itemLevel < 0)
                return 0;

            AcademyUpgradeLevelInfo upgradeLevelInfo = GetUpgradeLevelInfo(itemInfo.UpgradeId, itemLevel);
            if (upgradeLevelInfo == null)
                return 0;

            return upgradeLevelInfo.GetBonus(key) * itemCount;
        }

        /// <summary>
        /// Same as the overload above, but for a level the caller chooses rather than the item's
        /// current one.
        /// </summary>
        public int GetBonusCount(int itemId, int itemCount, int level, string key = "order")
        {
            AcademyItemInfo itemInfo = GetItemInfo(itemId, false);
            if (itemInfo == null)
                return 0;

            if (level < 0)
                return 0;

            AcademyUpgradeLevelInfo upgradeLevelInfo = GetUpgradeLevelInfo(itemInfo.UpgradeId, level);
            if (upgradeLevelInfo == null)
                return 0;

            return upgradeLevelInfo.GetBonus(key) * itemCount;
        }

        public int GetBonusCount(ItemPoint item, string key = "order")
        {
            // Only items whose type is 0 earn a bonus; anything else, or null, counts 0.
            if (item == null || item.type != 0)
                return 0;

            return GetBonusCount(item.id, item.count, key);
        }

        public int GetBonusCount(List<ItemPoint> items, string key = "order")
        {
            if (items == null || items.Count == 0)
                return 0;

            int bonus = 0;
            foreach (ItemPoint item in items)
                bonus += GetBonusCount(item, key);

            return bonus;
        }

        public ItemPoint GetBonusItem(int itemId, int count, string key = "order")
        {
            int bonusCount = GetBonusCount(itemId, count, key);
            if (bonusCount == 0)
                return null;

            // A zero bonus returns null instead of a zero-count star item.
            return Star.cloneItem(bonusCount);
        }

        public int ViewedLevel
        {
            // Shown to the player one-based: Level 0 while active displays 1, and an inactive
            // academy always displays 0.
            get { return IsActive ? Level + 1: 0; }
        }
        

    }
}
