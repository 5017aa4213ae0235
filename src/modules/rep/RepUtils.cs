/*
 * Static helpers that join static reputation config, the player's per-item state and the resource
 * store. Missing item state is read as level index -1, so the next level of an item that was never
 * upgraded is index 0. Lookups for absent items or levels fall back to -1, false or null as each
 * method states. The private comparator gives card lists their order: available first, then by id.
 */
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.modules.rep.data;
using System;
using System.Collections.Generic;

namespace Brirerix.modules.rep
{
    public class RepUtils
    {
        /// <summary>
        /// Example: a level with price [gold x100] and cards 5 gives [gold x100, struct card x5]
        /// when include_cards is true. The price entries go into a new list, so adding the card
        /// leaves level.price unchanged.
        /// </summary>
        public static List<ItemPoint> get_price(data.RepItem item, RepUpgradeLevel level, bool include_cards)
        {
            if (level == null) return null;
            var res = new List<ItemPoint>(level.price);
            if (include_cards)
            {
                var card = ItemUtils.struct_card(item.itemId, level.cards);
                res.Add(card);
            }
            return res;
        }

        /// <summary>
        /// The new entry is stored in init_info with levelIndex -1 and decor not received, so later
        /// calls for the same id return that same object.
        /// </summary>
        public static RepItemStateInfo get_or_create_upgrade_state(RepStateInfo init_info, int id)
        {
            var res = init_info.getUpgrade(id);
            if (res == null) res = init_info.addUpgrade(new RepItemStateInfo(id));
            return res;
        }

        /// <summary>
        /// Builds one CARD point per configured item of the group, with its count set to the owned
        /// amount, then sorts so that available cards come first.
        /// </summary>
        public static List<ItemPoint> get_cards(IRepInfoManager repInfo, ResourceProxy resource, RepGroup repGroup, RepModule rep)
        {
            var res = new List<ItemPoint>();

            foreach (var item in repInfo.items.Values)
            {
                if (item == null) continue;
                if (item.groupId != repGroup.id) continue;
                var card = new ItemPoint(ItemType.CARD, item.itemId, 0);
                card.count = resource.RealStore.GetCount(card);
                res.Add(card);
            }
            
            res.Sort(new ComparatorAvailById(rep));

            return res;
        }

        /// <summary>
        /// A null init_info or missing state counts as level -1, so the first level's card count is
        /// returned. The item's upgrade chain must be configured.
        /// </summary>
        public static int get_need_cards(int id, IRepInfoManager repInfo, RepStateInfo init_info)
        {
            var repItem = repInfo.get_item(id);
            if (repItem != null)
            {
                var upgrade = repItem.upgrade;
                var level = init_info?.getUpgrade(id)?.levelIndex ?? -1;
                var upg = repInfo.get_upgrade(upgrade);
                var lvl = upg.get_level(level + 1);
                if (lvl != null)
                {
                    return lvl.cards;
                }
            }
            return -1;
        }

        /// <summary>
        /// Unlike get_need_cards, this returns false when init_info is null or the chain is
        /// missing.
        /// </summary>
        public static bool has_next_item_level(IRepInfoManager repInfo, RepStateInfo init_info, int element_id)
        {
            var repItem = repInfo.get_item(element_id);
            if (repItem != null && init_info != null)
            {
                var upgrade = repInfo.get_upgrade(repItem.upgrade);
                if (upgrade != null)
                {
                    var level = init_info.getUpgrade(element_id)?.levelIndex ?? -1;
                    return upgrade.get_level(level + 1) != null;
                }
            }
            return false;
        }

        public static int rep_item_level(IRepInfoManager repInfo, RepStateInfo init_info, int element_id)
        {
            var repItem = repInfo.get_item(element_id);
            if (repItem != null && init_info != null)
            {
                var upgrade = repInfo.get_upgrade(repItem.upgrade);
                if (upgrade != null)
                {
                    var level = init_info.getUpgrade(element_id)?.levelIndex ?? -1;
                    return level;
                }
            }
            return -1;
        }

        /// <summary>
        /// Example: the next level needs 5 cards and 6 are owned, so the card test passes. Unless
        /// check_only_cards is set, the store must also cover the level's price. A fully upgraded
        /// item returns false.
        /// </summary>
        public static bool can_upgrade(IRepInfoManager repInfo, RepStateInfo init_info, ResourceProxy resource, int element_id, bool check_only_cards = false)
        {
            var repItem = repInfo.get_item(element_id);
            if (repItem != null)
            {
                var upgradeId = repItem.upgrade;
                var levelIndex = init_info?.getUpgrade(element_id)?.levelIndex ?? -1;
                var upg = repInfo.get_upgrade(upgradeId);
                var levl = upg.get_level(levelIndex + 1);
                if (levl != null)
                {
                    return levl.cards <= resource.RealStore.GetCount(ItemUtils.struct_card(element_id, 0)) &&
                        (check_only_cards || resource.RealStore.check(levl.price));
                }
            }
            return false;
        }

        /// <summary>
        /// The item must be configured. With no chain or no level at the stored index, for example
        /// -1 before the first upgrade, a reputation point with count 0 is returned.
        /// </summary>
        public static ItemPoint get_card_repaCurrentLevel(IRepInfoManager repInfo, int element_id, RepStateInfo init_info)
        {
            var upgradId = repInfo.get_item(element_id).upgrade;
            var levelIndex = init_info.getLevelIndex(element_id);
            var upg = repInfo.get_upgrade(upgradId);
            return (upg?.get_level(levelIndex)) != null ? upg.get_level(levelIndex).repItem : new ItemPoint(ItemType.RESOURCE, ItemType.REPUTATION, 0);
        }

        /// <summary>
        /// Returns the groupId of the first rep item whose itemId matches the card, or -1 when none
        /// does. Non-card items throw ArgumentException.
        /// </summary>
        public static int get_decorCard_Group_Id(ItemPoint item, IRepInfoManager repInfo)
        {
            var reuslt = -1;
            if (item.type == ItemType.CARD)
            {
                foreach (var rep_item in repInfo.items.Values)
                {
                    if (rep_item.itemId == item.id)
                    {
                        reuslt = rep_item.groupId;
                        break;
                    }
                }
            }
            else
            {
                throw new ArgumentException("Попытка определить принадлежность к группе для объекта, не являющегося картой декора. type:" + item.type);
            }
            return reuslt;
        }
        #region Class: ComparatorAvailById
        /// <summary>
        /// Orders cards by availability in the module, available first; ties are broken by
        /// ascending id.
        /// </summary>
        private class ComparatorAvailById : IComparer<ItemPoint>  {
            public ComparatorAvailById(RepModule rep)
            {
                _rep = rep;
            }

            #region IComparer
            int IComparer<ItemPoint>.Compare(ItemPoint a, ItemPoint b)
            {
                var available_a = _rep.card_is_available(a);
                var available_b = _rep.card_is_available(b);
                if (available_a == available_b) return a.id - b.id;

                return (available_a ? -1 : 1);
            }
            #endregion

            readonly private RepModule _rep;
        }
        #endregion
    }
}
