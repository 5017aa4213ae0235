/*
 * Helpers for lists of ItemPoint values, each identified by a type number, an id and a count.
 * Static methods build ItemPoints with fixed type numbers, read them from "/" and "," separated
 * strings or from a ByteArray, and merge, compare, filter, count and copy lists, mostly matching
 * entries by uniqId or by type and id. Instance methods use item_info_provider to look up element
 * and booster info for group checks, rates and costs; the cost methods price only types 0 and 4.
 * Some helpers return new lists, while filterItems, removeItemsByType, vectorAdd and
 * selectItemsByType with remove set change the given list or its items in place.
 */
namespace Brirerix.items
{
    using System.Collections;
    using System.Collections.Generic;
    using confs;
    using global::Glib.utils;
    using model.provider;
    using modules.storage.model;
    using UnityEngine;
    using Mivotix.Di;

    public class ItemUtils
    {
        /// <summary>
        /// Marked [Inject]; every instance method below except the itemCostIn and
        /// getGroupItems/getGroupItem overloads reads it directly or through another method, so it
        /// must be set before they run, while the static helpers never touch it.
        /// </summary>
        [Inject] public IItemInfoProvider item_info_provider;

        public ItemUtils()
        {}

        /// <summary>
        /// Cached on first use by ValidItemIconTypes, shared by all instances.
        /// </summary>
        private static IList validItemIconTypes;

        /// <summary>
        /// Builds the one-entry string array on the first call and returns that same object
        /// afterwards; because it is an array behind IList, callers cannot add or remove entries.
        /// </summary>
        public static IList ValidItemIconTypes()
        {
            if (validItemIconTypes == null)
            {
                validItemIconTypes = new string[]
                {
                    "default"
                };
            }
            return validItemIconTypes;
        }

        /// <summary>
        /// Prices one item in diamonds: type 0 uses the element's DiamondCost (zero allowed), type
        /// 4 the booster's diamondCost (must be above zero), and any other type, a missing info or
        /// a negative/zero cost gives null.
        /// </summary>
        private ItemPoint diamondCost(ItemPoint item)
        {
            ItemPoint result = null;
            switch (item.type)
            {
                case 0:
                {
                    ElementInfo element = item_info_provider.getElementInfo(item.id);
                    if (element != null && element.DiamondCost >= 0)
                    {
                        result = ItemUtils.diamonds((int) element.DiamondCost);
                    }
                    break;
                }
                case 4:
                {
                    BoosterInfo booster = item_info_provider.getBoosterInfo(item.id);
                    if (booster != null && booster.diamondCost > 0)
                    {
                        result = ItemUtils.diamonds(booster.diamondCost);
                    }
                    break;
                }
            }
            // Scales the unit price by the item count, e.g. DiamondCost 5 and count 3 give
            // diamonds(5) whose count becomes 15; a count of 0 or below yields a diamonds item
            // with count 0 rather than null.
            if (result != null)
            {
                result.count = (item.count > 0) ? item.count * result.count : 0;
            }
            return result;
        }

        /// <summary>
        /// Returns null, not an empty list, when items is null or empty; otherwise a new list with
        /// a cloneItem of each entry whose count is above zero and whose info does (contain_group
        /// true) or does not (false) report the group id.
        /// </summary>
        public virtual List<ItemPoint> getGroupItems(int group, List<ItemPoint> items, bool contain_group)
        {
            if (items == null)
            {
                return null;
            }
            if (items.Count == 0)
            {
                return null;
            }
            List<ItemPoint> result = new List<ItemPoint>();
            for (int i = 0; i < items.Count; i++)
            {
                ItemPoint item = items[i];
                // The count test comes first, so getInfo is never called for entries with a count
                // of zero or below.
                if (item.count > 0 && (contain_group ? item_info_provider.getInfo(item, true).HasGroupId(group) : !item_info_provider.getInfo(item, true).HasGroupId(group)))
                {
                    result.Add(item.cloneItem());
                }
            }
            return result;
        }

        public List<ItemPoint> getGroupItems(int group, List<ItemPoint> items)
        {
            return getGroupItems(group, items, true);
        }

        /// <summary>
        /// Same filter as getGroupItems but stops at the first match and returns the list's own
        /// entry, not a clone, so changes to it affect the caller's list.
        /// </summary>
        public virtual ItemPoint getGroupItem(int group, List<ItemPoint> items, bool contain_group)
        {
            if (items == null)
            {
                return null;
            }
            if (items.Count == 0)
            {
                return null;
            }
            for (int i = 0; i < items.Count; i++)
            {
                ItemPoint item = items[i];
                if (item.count > 0 && (contain_group ? item_info_provider.getInfo(item, true).HasGroupId(group) : !item_info_provider.getInfo(item, true).HasGroupId(group)))
                {
                    return item;
                }
            }
            return null;
        }

        public ItemPoint getGroupItem(int group, List<ItemPoint> items)
        {
            return getGroupItem(group, items, true);
        }

        /// <summary>
        /// Passing -1 for costType or costId selects the defaults 0 and 1; the two shorter
        /// overloads below rely on this.
        /// </summary>
        public virtual int itemCostIn(ItemPoint item, int costType, int costId)
        {
            if (costType == -1)
            {
                costType = 0;
            }
            if (costId == -1)
            {
                costId = 1;
            }
            switch (item.type)
            {
                case 0:
                {
                    ElementInfo element = item_info_provider.getElementInfo(item.id);
                    // The product is rounded up before the cast, e.g. a costIn of 2.5 with count 3
                    // gives 7.5 and returns 8.
                    return (int) System.Math.Ceiling(element.costIn(costType, costId) * item.count);
                }
                case 4:
                {
                    BoosterInfo booster = item_info_provider.getBoosterInfo(item.id);
                    return (int) System.Math.Ceiling(booster.costIn(costType, costId) * item.count);
                }
            }
            // Types other than 0 and 4 have no price here, so int.MaxValue is returned as a cost
            // that no balance can reach.
            return int.MaxValue;
        }

        public int itemCostIn(ItemPoint item)
        {
            return itemCostIn(item, -1, -1);
        }

        public int itemCostIn(ItemPoint item, int costType)
        {
            return itemCostIn(item, costType, -1);
        }

        /// <summary>
        /// Always looks the id up as an element whatever item.type is; an unknown id contributes 0
        /// instead of failing.
        /// </summary>
        public virtual int item_rate(ItemPoint item)
        {
            ElementInfo element = item_info_provider.getElementInfo(item.id);
            return element != null ? (element.rate * item.count) : 0;
        }

        /// <summary>
        /// Sums diamondCost over the list, skipping null entries and items without a price; e.g.
        /// items priced 15 and 4 give diamonds with count 19. Returns null when the list is null,
        /// empty or nothing in it has a price.
        /// </summary>
        public virtual ItemPoint CalcDiamondCost(List<ItemPoint> items)
        {
            ItemPoint result = null;
            if (items != null && items.Count != 0)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    ItemPoint element = items[i];
                    ItemPoint elementCost = element != null ? diamondCost(element) : null;
                    if (elementCost != null)
                    {
                        // The result is created lazily so that a list with no priced items stays
                        // null instead of becoming a zero-count diamonds item.
                        if (result == null)
                        {
                            result = ItemUtils.diamonds();
                        }
                        result.count += elementCost.count;
                    }
                }
            }
            return result;
        }

        public virtual ItemPoint CalcDiamondCost(ItemPoint item)
        {
            return item != null ? diamondCost(item) : null;
        }

        /// <summary>
        /// Order-sensitive comparison: same length and, position by position, both null or equal by
        /// itemEquals with checkCount passed through; a null list on either side is never equal,
        /// even to another null.
        /// </summary>
        public static bool ListsIsEquals(List<ItemPoint> list1, List<ItemPoint> list2, bool checkCount = true)
        {
            if (list1 == null || list2 == null)
            {
                return false;
            }
            if (list1.Count != list2.Count)
            {
                return false;
            }
            for (int i = 0; i < list1.Count; i++)
            {
                ItemPoint ip1 = list1[i];
                ItemPoint ip2 = list2[i];
                if (ip1 != null && ip2 == null)
                {
                    return false;
                }
                if (ip1 == null && ip2 != null)
                {
                    return false;
                }
                // Both entries are null at this point, which counts as a match for this position.
                if (ip1 == null)
                {
                    continue;
                }
                if (!ip1.itemEquals(ip2, checkCount))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Order-insensitive comparison: both lists are merged by uniqId first, so [A x2, A x3]
        /// equals [A x5]; the same reference, or null/empty on both sides, is equal.
        /// </summary>
        public static bool isEquals(List<ItemPoint> items0, List<ItemPoint> items1, bool checkCount = true)
        {
            if (items0 == items1)
            {
                return true;
            }
            // Only the case where both are null or empty returns here; an empty items0 with a
            // non-empty items1 falls through and fails on the count check after merging.
            if (items0 == null || items0.Count == 0)
            {
                if (items1 == null || items1.Count == 0)
                {
                    return true;
                }
            }
            if (items0 == null || items1 == null)
            {
                return false;
            }
            // Merging before the length check matters: duplicate entries would otherwise make
            // lists with the same totals differ in length.
            items0 = ItemUtils.concatItems(items0);
            items1 = ItemUtils.concatItems(items1);
            if (items0.Count != items1.Count)
            {
                return false;
            }
            // After concatItems each uniqId appears once per list, so equal lengths plus every
            // items1 key being present in items0 means the key sets match.
            Dictionary<string, int> map1 = new Dictionary<string, int>();
            foreach (ItemPoint item in items0)
            {
                map1[item.uniqId] = item.count;
            }
            foreach (ItemPoint item in items1)
            {
                if (!map1.ContainsKey(item.uniqId))
                {
                    return false;
                }
                if (checkCount && map1[item.uniqId] != item.count)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Each factory below fixes one type number: card 5, element 0, struct_card 6, boost 4,
        /// Struct 1, drop_packet 2 and box 3; the one-argument overloads set count 0.
        /// </summary>
        public static ItemPoint card(int id, int count)
        {
            return new ItemPoint(5, id, count);
        }

        public static ItemPoint element(int id, int count)
        {
            return new ItemPoint(0, id, count);
        }

        public static ItemPoint element(int id)
        {
            return element(id, 0);
        }

        /// <summary>
        /// Joins type then id with a slash, e.g. type 4 and id 12 give "4/12".
        /// </summary>
        public static string buildUniqId(int id, int type)
        {
            return type + "/" + id;
        }

        public static ItemPoint struct_card(int id, int count)
        {
            return new ItemPoint(6, id, count);
        }

        public static ItemPoint struct_card(int id)
        {
            return struct_card(id, 0);
        }

        public static ItemPoint boost(int id, int count)
        {
            return new ItemPoint(4, id, count);
        }

        public static ItemPoint boost(int id)
        {
            return boost(id, 0);
        }

        public static ItemPoint Struct(int id, int count)
        {
            return new ItemPoint(1, id, count);
        }

        public static ItemPoint Struct(int id)
        {
            return Struct(id, 0);
        }

        public static ItemPoint drop_packet(int id, int count)
        {
            return new ItemPoint(2, id, count);
        }

        public static ItemPoint drop_packet(int id)
        {
            return drop_packet(id, 0);
        }

        public static ItemPoint box(int id, int count)
        {
            return new ItemPoint(3, id, count);
        }

        public static ItemPoint box(int id)
        {
            return box(id, 0);
        }

        /// <summary>
        /// coins, diamonds, xp and reputation are type 0 items with the fixed ids 2, 1, 0 and 22;
        /// diamondCost and CalcDiamondCost build their results through diamonds.
        /// </summary>
        public static ItemPoint coins(int count)
        {
            return element(2, count);
        }

        public static ItemPoint coins()
        {
            return coins(0);
        }

        public static ItemPoint diamonds(int count)
        {
            return element(1, count);
        }

        public static ItemPoint diamonds()
        {
            return diamonds(0);
        }

        public static ItemPoint xp(int count)
        {
            return element(0, count);
        }

        public static ItemPoint xp()
        {
            return xp(0);
        }

        public static ItemPoint reputation(int count)
        {
            return element(22, count);
        }

        public static ItemPoint reputation()
        {
            return reputation(0);
        }

        /// <summary>
        /// Builds an item from any type number; the two-argument form sets count 0.
        /// </summary>
        public static ItemPoint factoryMethod(int type, int id, int count)
        {
            return new ItemPoint(type, id, count);
        }

        public static ItemPoint factoryMethod(int type, int id)
        {
            return factoryMethod(type, id, 0);
        }

        /// <summary>
        /// C# evaluates arguments left to right, so the reads happen in this order: unsigned byte
        /// for the type, unsigned short for the id, then an int for the count.
        /// </summary>
        public static ItemPoint fromBuffer(ByteArray buffer)
        {
            return new ItemPoint(buffer.ReadUnsignedByte(), buffer.ReadUnsignedShort(), buffer.ReadInt());
        }

        /// <summary>
        /// Reads len items one after another from the buffer's current position; a len of zero or
        /// below gives an empty list.
        /// </summary>
        public static List<ItemPoint> fromBufferToList(int len, ByteArray buffer)
        {
            List<ItemPoint> ret = new List<ItemPoint>();
            while (len > 0)
            {
                ret.Add(ItemUtils.fromBuffer(buffer));
                len--;
            }
            return ret;
        }

        /// <summary>
        /// True when current holds at least need.count of the needed item; a null need, or a need
        /// count of zero or below, passes even if the item is absent.
        /// </summary>
        public static bool check(ItemPoint need, List<ItemPoint> current)
        {
            Dictionary<string, int> map = new Dictionary<string, int>();
            foreach (ItemPoint item in current)
            {
                // If current repeats a uniqId, the later entry's count replaces the earlier one
                // rather than adding to it.
                map[item.uniqId] = item.count;
            }
            int currentCount = need != null && map.ContainsKey(need.uniqId) ? map[need.uniqId] : 0;
            int needCount = need != null ? need.count : 0;
            return currentCount >= needCount;
        }

        /// <summary>
        /// Every entry of need must be covered by its uniqId's count in current (missing keys count
        /// as 0); an empty need list always passes.
        /// </summary>
        public static bool check(List<ItemPoint> need, List<ItemPoint> current)
        {
            Dictionary<string, int> map = new Dictionary<string, int>();
            foreach (ItemPoint item in current)
            {
                map[item.uniqId] = item.count;
            }
            foreach (ItemPoint item in need)
            {
                int currentCount = map.ContainsKey(item.uniqId) ? map[item.uniqId] : 0;
                if (item.count > currentCount)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Skips null entries and adds cloneItem of the others; with reverceCount set each clone
        /// gets the negated count, e.g. 5 becomes -5.
        /// </summary>
        public static List<ItemPoint> copyItems(List<ItemPoint> source, bool reverceCount)
        {
            List<ItemPoint> result = new List<ItemPoint>();
            for (int i = 0; i < source.Count; i++)
            {
                ItemPoint item = source[i];
                if (item != null)
                {
                    result.Add(reverceCount ? item.cloneItem(item.count * -1) : item.cloneItem());
                }
            }
            return result;
        }

        public static List<ItemPoint> copyItems(List<ItemPoint> source)
        {
            return ItemUtils.copyItems(source, false);
        }

        /// <summary>
        /// Adds item_rate over every entry, so non-element ids add 0.
        /// </summary>
        public virtual int get_total_rate(List<ItemPoint> source)
        {
            int total = 0;
            for (int i = 0; i < source.Count; i++)
            {
                total += item_rate(source[i]);
            }
            return total;
        }

        /// <summary>
        /// Merges entries with the same uniqId into one, keeping the order in which each uniqId
        /// first appears, and drops null entries. Entries rejected by filterFunc are added as
        /// separate clones and never merged; a null filterFunc merges everything. A null source
        /// gives null.
        /// </summary>
        public static List<ItemPoint> concatItems(IEnumerable<ItemPoint> source, System.Func<ItemPoint, bool> filterFunc)
        {
            if (source == null)
            {
                return null;
            }
            Dictionary<string, ItemPoint> map = new Dictionary<string, ItemPoint>();
            List<ItemPoint> result = new List<ItemPoint>();
            foreach (ItemPoint item in source)
            {
                if (item == null)
                {
                    continue;
                }
                // Only entries accepted by the filter enter the map, so a rejected entry never
                // absorbs or receives counts from others.
                if (filterFunc == null || filterFunc(item))
                {
                    ItemPoint uniqItem = map.Get(item.uniqId);
                    if (uniqItem != null)
                    {
                        // Counts go onto the cloneItem result stored in map and result, not onto
                        // the entries of source.
                        uniqItem.count += item.count;
                    }
                    else
                    {
                        uniqItem = item.cloneItem();
                        map[uniqItem.uniqId] = uniqItem;
                        result.Add(uniqItem);
                    }
                }
                else
                {
                    result.Add(item.cloneItem());
                }
            }
            return result;
        }

        public static List<ItemPoint> concatItems(IEnumerable<ItemPoint> source)
        {
            return concatItems(source, null);
        }

        /// <summary>
        /// Joins items with commas using each ItemPoint's ToString; null or empty input gives an
        /// empty string.
        /// </summary>
        public static string fromItemsToString(List<ItemPoint> items)
        {
            if (items != null && items.Count > 0)
            {
                return string.Join<ItemPoint>(",", items);
            }
            return string.Empty;
        }

        /// <summary>
        /// Accepts "id/count", which takes defaultType, or "type/id/count", e.g. "3/7/10" gives
        /// type 3, id 7, count 10. Any other number of parts, or a null or empty string, throws
        /// ArgumentException; non-numeric parts make int.Parse throw.
        /// </summary>
        public static ItemPoint fromStringToItem(string s, int defaultType)
        {
            if (string.IsNullOrEmpty(s))
            {
                throw new System.ArgumentException("invalid item point string : " + s);
            }
            string[] sitems = s.Split('/');
            switch (sitems.Length)
            {
                case 2:
                {
                    return new ItemPoint(defaultType, int.Parse(sitems[0]), int.Parse(sitems[1]));
                }
                case 3:
                {
                    return new ItemPoint(int.Parse(sitems[0]), int.Parse(sitems[1]), int.Parse(sitems[2]));
                }
            }
            throw new System.ArgumentException("invalid item point string : " + s);
        }

        public static ItemPoint fromStringToItem(string s)
        {
            return fromStringToItem(s, 0);
        }

        /// <summary>
        /// Splits on commas and parses each part with fromStringToItem, so one bad part makes the
        /// whole call throw; null or empty input gives an empty list.
        /// </summary>
        public static List<ItemPoint> fromStringToItems(string s, int defaultType)
        {
            if (string.IsNullOrEmpty(s))
            {
                return new List<ItemPoint>();
            }
            if (s.Length == 0)
            {
                return new List<ItemPoint>();
            }
            // Split never yields null parts, but an empty part, as in "1/2,,3/4", reaches
            // fromStringToItem and throws there.
            string[] sArray = s.Split(',');
            List<ItemPoint> result = new List<ItemPoint>();
            for (int i = 0; i < sArray.Length; i++)
            {
                string sitem = sArray[i];
                if (sitem == null)
                {
                    throw new System.ArgumentException("invalid item point string : " + s);
                }
                result.Add(fromStringToItem(sitem, defaultType));
            }
            return result;
        }

        public static List<ItemPoint> fromStringToItems(string s)
        {
            return fromStringToItems(s, 0);
        }

        /// <summary>
        /// Returns clones with count times multiplicator, e.g. count 3 times 2 gives 6; a null list
        /// gives null.
        /// </summary>
        public static List<ItemPoint> multiplication(List<ItemPoint> items, int multiplicator)
        {
            if (items == null)
            {
                return null;
            }
            List<ItemPoint> ret = new List<ItemPoint>();
            foreach (ItemPoint item in items)
            {
                ret.Add(item.cloneItem(item.count * multiplicator));
            }
            return ret;
        }

        /// <summary>
        /// Null entries are skipped, so a list of only nulls returns false.
        /// </summary>
        public static bool containsItemWithType(List<ItemPoint> array, int type)
        {
            foreach (ItemPoint ip in array)
            {
                if (ip != null && ip.type == type)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds item to the first entry with the same type and id by changing that entry's count in
        /// place; with no match a clone of item is appended.
        /// </summary>
        public static void vectorAdd(List<ItemPoint> v, ItemPoint item)
        {
            foreach (ItemPoint t in v)
            {
                if (t.type == item.type && t.id == item.id)
                {
                    t.count += item.count;
                    return;
                }
            }
            v.Add(item.cloneItem());
        }

        /// <summary>
        /// Like fromBuffer but with no type byte in the data: the type is fixed at 0 here and at 1
        /// in fromBufferStruct, and only the id and count are read.
        /// </summary>
        public static ItemPoint fromBufferElement(ByteArray buffer)
        {
            return new ItemPoint(0, buffer.ReadUnsignedShort(), buffer.ReadInt());
        }

        public static ItemPoint fromBufferStruct(ByteArray buffer)
        {
            return new ItemPoint(1, buffer.ReadUnsignedShort(), buffer.ReadInt());
        }

        /// <summary>
        /// Splits source into type 5 entries and the rest, merges the type 5 entries that pass the
        /// ResID checks below, keeps the remaining type 5 entries as separate clones, then appends
        /// the non-type-5 entries as the original references.
        /// </summary>
        public static List<ItemPoint> concatCards(List<ItemPoint> source)
        {
            List<ItemPoint> cards = getTypeItems(source, 5);
            List<ItemPoint> other = getTypeItems(source, 5, true);
            // The filter decides which type 5 entries concatItems may merge; the others are cloned
            // one by one.
            cards = concatItems(cards, item =>
            {
                return ResID.isCoins(item) || ResID.isXP(item) || ResID.isDiamonds(item);
            });
            // Non-card entries always come after the cards in the result.
            cards.AddRange(other);
            return cards;
        }

        /// <summary>
        /// Matches on type and id but ignores entries whose count is zero or below, as getItem
        /// does.
        /// </summary>
        public static bool containsItem(int type, int id, List<ItemPoint> items)
        {
            if (items == null)
            {
                return false;
            }
            if (items.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < items.Count; i++)
            {
                ItemPoint item = items[i];
                if (item.count > 0 && item.type == type && item.id == id)
                {
                    return true;
                }
            }
            return false;
        }

        public static ItemPoint getItem(int type, int id, List<ItemPoint> items)
        {
            if (items == null)
            {
                return null;
            }
            if (items.Count == 0)
            {
                return null;
            }
            for (int i = 0; i < items.Count; i++)
            {
                ItemPoint item = items[i];
                if (item.count > 0 && item.type == type && item.id == id)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike getItem, matches regardless of count, so zero and negative entries are returned
        /// too.
        /// </summary>
        public static ItemPoint getItemAllCount(int type, int id, List<ItemPoint> items)
        {
            if (items == null)
            {
                return null;
            }
            if (items.Count == 0)
            {
                return null;
            }
            for (int i = 0; i < items.Count; i++)
            {
                ItemPoint item = items[i];
                if (item.type == type && item.id == id)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first entry with a count above zero that itemEquals the given item with
        /// false passed as the flag that ListsIsEquals calls checkCount.
        /// </summary>
        public static ItemPoint getItemByPoint(ItemPoint item, List<ItemPoint> items)
        {
            if (items == null)
            {
                return null;
            }
            if (items.Count == 0)
            {
                return null;
            }
            for (int i = 0; i < items.Count; i++)
            {
                ItemPoint item1 = items[i];
                if (item1.count > 0 && item1.itemEquals(item, false))
                {
                    return item1;
                }
            }
            return null;
        }

        /// <summary>
        /// Changes source in place: for each matching remove entry its count is subtracted from the
        /// source entry, which is dropped from the list once its count reaches zero or below; e.g.
        /// source A x5 minus remove A x2 leaves A x3, minus A x5 removes it.
        /// </summary>
        public static void filterItems(List<ItemPoint> source, List<ItemPoint> remove)
        {
            // Walking backwards keeps the indexes of entries not yet visited valid after RemoveAt.
            for (int i = source.Count - 1; i >= 0; i--)
            {
                ItemPoint itemSource = source[i];
                for (int j = 0; j < remove.Count; j++)
                {
                    ItemPoint itemRemove = remove[j];
                    if (itemRemove.itemEquals(itemSource, false))
                    {
                        // This changes the count on the ItemPoint object itself, so other lists
                        // holding the same object see the new count.
                        itemSource.count -= itemRemove.count;
                        if (itemSource.count <= 0)
                        {
                            source.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sums counts over every entry that itemEquals item (with false passed as the count flag),
        /// so repeated entries add up.
        /// </summary>
        public static int getCount(List<ItemPoint> _items, ItemPoint item)
        {
            int count = 0;
            for (int i = 0; i < _items.Count; i++)
            {
                ItemPoint sourceItem = _items[i];
                if (sourceItem.itemEquals(item, false))
                {
                    count += sourceItem.count;
                }
            }
            return count;
        }

        /// <summary>
        /// Keeps entries of the given type, or all other types when reverse is set; the returned
        /// list holds the same ItemPoint objects, not clones.
        /// </summary>
        public static List<ItemPoint> getTypeItems(List<ItemPoint> _items, int type, bool reverse)
        {
            List<ItemPoint> ret = new List<ItemPoint>();
            for (int i = 0; i < _items.Count; i++)
            {
                ItemPoint item = _items[i];
                if ((!reverse && item.type == type) || (reverse && item.type != type))
                {
                    ret.Add(item);
                }
            }
            return ret;
        }

        public static List<ItemPoint> getTypeItems(List<ItemPoint> _items, int type)
        {
            return getTypeItems(_items, type, false);
        }

        /// <summary>
        /// With oneItemOneCount set, returns the number of entries (0 for a null list); otherwise
        /// the sum of all counts, negative ones included.
        /// </summary>
        public static int getTotalCount(List<ItemPoint> items, bool oneItemOneCount)
        {
            if (oneItemOneCount)
            {
                return items != null ? items.Count : 0;
            }
            int count = 0;
            for (int i = 0; i < items.Count; i++)
            {
                ItemPoint item = items[i];
                count += item.count;
            }
            return count;
        }

        public static int getTotalCount(List<ItemPoint> items)
        {
            return ItemUtils.getTotalCount(items, false);
        }

        /// <summary>
        /// Builds one item per id, all of the given type with count 0, in the order of ids.
        /// </summary>
        public static List<ItemPoint> createItems(int type, List<int> ids)
        {
            List<ItemPoint> result = new List<ItemPoint>();
            for (int i = 0; i < ids.Count; i++)
            {
                int id = ids[i];
                result.Add(new ItemPoint(type, id, 0));
            }
            return result;
        }

        /// <summary>
        /// Removes every entry of the given type from the list in place.
        /// </summary>
        public static void removeItemsByType(List<ItemPoint> array, int type)
        {
            int i = 0;
            while (i < array.Count)
            {
                ItemPoint item = array[i];
                if (item.type == type)
                {
                    array.RemoveAt(i);
                    // After RemoveAt the next entry has moved into index i, so the index is not
                    // advanced.
                    continue;
                }
                i++;
            }
        }

        /// <summary>
        /// Works on a new list so the caller's list is left as it was, and removes null entries and
        /// entries with count 0; negative counts stay. A null or empty input is returned itself.
        /// </summary>
        public static List<ItemPoint> removeZeroCountByItems(List<ItemPoint> items)
        {
            if (items == null || items.Count == 0)
            {
                return items;
            }
            items = new List<ItemPoint>(items);
            int i = 0;
            while (i < items.Count)
            {
                if (removeZeroCountByItem(items[i]) == null)
                {
                    items.RemoveAt(i);
                    continue;
                }
                i++;
            }
            return items;
        }

        /// <summary>
        /// Returns the item only when it is non-null with a non-zero count, otherwise null.
        /// </summary>
        public static ItemPoint removeZeroCountByItem(ItemPoint item)
        {
            return item != null && item.count != 0 ? item : null;
        }

        /// <summary>
        /// Collects the entries of the given type in order; with remove set they are also taken out
        /// of array, and i only advances for entries that stay.
        /// </summary>
        public static List<ItemPoint> selectItemsByType(List<ItemPoint> array, int type, bool remove)
        {
            List<ItemPoint> result = new List<ItemPoint>();
            int i = 0;
            while (i < array.Count)
            {
                ItemPoint item = array[i];
                if (item.type == type)
                {
                    result.Add(item);
                    if (remove)
                    {
                        array.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                    continue;
                }
                i++;
            }
            return result;
        }

        public static List<ItemPoint> selectItemsByType(List<ItemPoint> array, int type)
        {
            return selectItemsByType(array, type, false);
        }

        /// <summary>
        /// Wraps one item in a new list whose starting capacity is 4.
        /// </summary>
        public static List<ItemPoint> toVector(ItemPoint item)
        {
            return new List<ItemPoint>(4) { item };
        }

        /// <summary>
        /// With useZeroCheck, a count of 0 turns the item into null; otherwise, or for a null item,
        /// the argument comes back unchanged.
        /// </summary>
        public static ItemPoint formatItem(ItemPoint item, bool useZeroCheck = true)
        {
            if ((item != null) && (useZeroCheck) && (item.count == 0))
            {
                return null;
            }
            return item;
        }

        /// <summary>
        /// Always returns a new list, empty for null or empty input, without null entries and, when
        /// useZeroCheck is set, without entries of count 0; the kept entries are the same objects.
        /// </summary>
        public static List<ItemPoint> formatItems(List<ItemPoint> items, bool useZeroCheck = true)
        {
            List<ItemPoint> res = new List<ItemPoint>();
            if (items == null || items.Count == 0)
            {
                return res;
            }
            for (int i = 0; i < items.Count; i++)
            {
                ItemPoint item = items[i];
                if (item != null)
                {
                    if (!useZeroCheck || item.count != 0)
                    {
                        res.Add(item);
                    }
                }
            }
            return res;
        }
    }
}
