/*
 * Turns a list of items into per-item animation data for one drop type. Each builder passes the
 * items through ItemUtils.concatItems and sorts them with a type-specific comparer. It then gives
 * each item a start delay that grows by a fixed step, plus an asset key and a z level chosen from
 * its type and id. Every item of one call shares the same scale and start position; only the step
 * and the comparer differ between types.
 */
using System.Collections.Generic;
using Brirerix.items;
using UnityEngine;

namespace Brirerix.controller.drop {
    public class DropPlusItemsDataFactory {
        public DropPlusItemsDataFactory() {
            
        }
        public List<DropPlusItemData> CreateDropPlusData(DropPlusCallTypes type, List<ItemPoint> items, float scaleModifier, Vector3 startPosition) {
            // Steps per type: crafting 0.8 s, order 0.4 s, money 0.6 s, plant 1.2 s, storage sell
            // 0.4 s. Any type outside these five throws.
            switch (type) {
                case DropPlusCallTypes.CraftingAward: return craftingAwardData(items, scaleModifier, startPosition);
                case DropPlusCallTypes.OrderAward: return orderAwardData(items, scaleModifier, startPosition);
                case DropPlusCallTypes.MoneyAward: return moneyAwardData(items, scaleModifier, startPosition);
                case DropPlusCallTypes.PlantAward: return plantAwardData(items, scaleModifier, startPosition);
                case DropPlusCallTypes.StorageSell: return storageSellData(items, scaleModifier, startPosition);
            }
            throw new System.Exception(string.Format("Unknown DropPlusDataType {0}", type));
        }

        private List<DropPlusItemData> craftingAwardData(List<ItemPoint> items, float scaleModifier, Vector3 startPosition) {
            var itemsConcat = ItemUtils.concatItems(items);
            // With three items the delays come out 0, 0.8 and 1.6 s. The first item always starts
            // without waiting, and an empty list yields an empty result.
            itemsConcat.Sort(craftSort);
            float delay = 0f;
            var result = new List<DropPlusItemData>();
            foreach (ItemPoint item in itemsConcat) {
                var itemData = new DropPlusItemData();
                itemData.Item = item;
                itemData.Delay = delay;
                itemData.AssetKey = getAssetKeyFromItem(item);
                itemData.ZLevel = getZLevel(item);
                itemData.ScaleModifier = scaleModifier;
                itemData.StartWorldUIPosition = startPosition;
                result.Add(itemData);
                delay += 0.8f;
            }
            return result;
        }

        /// <summary>
        /// Items of any non-zero type all get level 0; only type 0 ids spread over levels 0 to 3.
        /// DropPlusMediatorFactory turns each level into a z shift of 20 units, so level 2 moves
        /// both ends by -40.
        /// </summary>
        private int getZLevel(ItemPoint item) {
            if (item.type != 0) {
                return 0;
            }
            switch (item.id) {
                case 0:
                return 0;//xp
                case 2:
                return 1;//gold
                case 1:
                return 2;//premium
                default:
                return 3;//other
            }
        }

        /// <summary>
        /// Order awards use the default sort with 0.4 s spacing. DropPlusOrderAward, however,
        /// launches the items with its own 0.6 s spacing and reads only Item from this data.
        /// </summary>
        private List<DropPlusItemData> orderAwardData(List<ItemPoint> items, float scaleModifier, Vector3 startPosition) {
            var itemsConcat = ItemUtils.concatItems(items);
            itemsConcat.Sort(defaultSort);
            float delay = 0f;
            var result = new List<DropPlusItemData>();
            foreach (ItemPoint item in itemsConcat) {
                var itemData = new DropPlusItemData();
                itemData.Item = item;
                itemData.Delay = delay;
                itemData.AssetKey = getAssetKeyFromItem(item);
                itemData.ZLevel = getZLevel(item);
                itemData.ScaleModifier = scaleModifier;
                itemData.StartWorldUIPosition = startPosition;
                result.Add(itemData);
                delay += 0.4f;
            }
            return result;
        }

        /// <summary>
        /// Money awards step by 0.6 s, so four items start at 0, 0.6, 1.2 and 1.8 s.
        /// </summary>
        private List<DropPlusItemData> moneyAwardData(List<ItemPoint> items, float scaleModifier, Vector3 startPosition) {
            var itemsConcat = ItemUtils.concatItems(items);
            itemsConcat.Sort(defaultSort);
            float delay = 0f;
            var result = new List<DropPlusItemData>();
            foreach (ItemPoint item in itemsConcat) {
                var itemData = new DropPlusItemData();
                itemData.Item = item;
                itemData.Delay = delay;
                itemData.AssetKey = getAssetKeyFromItem(item);
                itemData.ZLevel = getZLevel(item);
                itemData.ScaleModifier = scaleModifier;
                itemData.StartWorldUIPosition = startPosition;
                result.Add(itemData);
                delay += 0.6f;
            }
            return result;
        }

        private List<DropPlusItemData> plantAwardData(List<ItemPoint> items, float scaleModifier, Vector3 startPosition) {
            var itemsConcat = ItemUtils.concatItems(items);
            itemsConcat.Sort(plantSort);
            float delay = 0f;
            var result = new List<DropPlusItemData>();
            foreach (ItemPoint item in itemsConcat) {
                var itemData = new DropPlusItemData();
                itemData.Item = item;
                itemData.Delay = delay;
                itemData.AssetKey = getAssetKeyFromItem(item);
                itemData.ZLevel = getZLevel(item);
                itemData.ScaleModifier = scaleModifier;
                itemData.StartWorldUIPosition = startPosition;
                result.Add(itemData);
                // Plant awards use the widest spacing: items 0, 1 and 2 start at 0, 1.2 and 2.4 s.
                delay += 1.2f;
            }
            return result;
        }

        /// <summary>
        /// Same default sort and 0.4 s step as order awards.
        /// </summary>
        private List<DropPlusItemData> storageSellData(List<ItemPoint> items, float scaleModifier, Vector3 startPosition) {
            var itemsConcat = ItemUtils.concatItems(items);
            itemsConcat.Sort(defaultSort);
            float delay = 0f;
            var result = new List<DropPlusItemData>();
            foreach (ItemPoint item in itemsConcat) {
                var itemData = new DropPlusItemData();
                itemData.Item = item;
                itemData.Delay = delay;
                itemData.AssetKey = getAssetKeyFromItem(item);
                itemData.ZLevel = getZLevel(item);
                itemData.ScaleModifier = scaleModifier;
                itemData.StartWorldUIPosition = startPosition;
                result.Add(itemData);
                delay += 0.4f;
            }
            return result;
        }

        /// <summary>
        /// Puts type 0 before all other types. Within type 0 it orders ids 0, 1 and 2 first and the
        /// rest ascending, so ids [5, 2, 0, 1] become [0, 1, 2, 5].
        /// </summary>
        private int defaultSort(ItemPoint x, ItemPoint y) {
            if (x.type == 0 && y.type != 0) {
                return -1;
            }
            if (y.type == 0 && x.type != 0) {
                return 1;
            }
            // Two items of non-zero types compare equal, and List.Sort is not stable, so their
            // relative order is not kept.
            if (x.type != 0 && y.type != 0) {
                return 0;
            }

            if (x.id == 0) {
                return -1;
            }
            if (y.id == 0) {
                return 1;
            }

            if (x.id == 1) {
                return -1;
            }
            if (y.id == 1) {
                return 1;
            }

            if (x.id == 2) {
                return -1;
            }
            if (y.id == 2) {
                return 1;
            }
            return x.id - y.id;
        }

        /// <summary>
        /// Keeps type 0 first but reverses the priority ids within it: other ids come first in
        /// ascending order, then 2, then 1, then 0. For example, ids [0, 1, 2, 5, 3] become [3, 5,
        /// 2, 1, 0].
        /// </summary>
        private int plantSort(ItemPoint x, ItemPoint y) {
            if (x.type == 0 && y.type != 0) {
                return -1;
            }
            if (y.type == 0 && x.type != 0) {
                return 1;
            }
            if (x.type != 0 && y.type != 0) {
                return 0;
            }
            if (x.id == 0) {
                return 1;
            }
            if (y.id == 0) {
                return -1;
            }
            if (x.id == 1) {
                return 1;
            }
            if (y.id == 1) {
                return -1;
            }

            if (x.id == 2) {
                return 1;
            }
            if (y.id == 2) {
                return -1;
            }
            return x.id - y.id;
        }

        /// <summary>
        /// Orders exactly as plantSort does: type 0 first, with ids 2, 1 and 0 placed after the
        /// other ids.
        /// </summary>
        private int craftSort(ItemPoint x, ItemPoint y) {
            if (x.type == 0 && y.type != 0) {
                return -1;
            }
            if (y.type == 0 && x.type != 0) {
                return 1;
            }
            if (x.type != 0 && y.type != 0) {
                return 0;
            }
            if (x.id == 0) {
                return 1;
            }
            if (y.id == 0) {
                return -1;
            }
            if (x.id == 1) {
                return 1;
            }
            if (y.id == 1) {
                return -1;
            }

            if (x.id == 2) {
                return 1;
            }
            if (y.id == 2) {
                return -1;
            }
            return x.id - y.id;
        }



        /// <summary>
        /// Only type 0 ids 0, 1 and 2 get dedicated assets; every other item, of any type, uses
        /// "DropItem".
        /// </summary>
        private string getAssetKeyFromItem(ItemPoint item) {
            if (item.type == 0) {
                switch (item.id) {
                    case 0: return "DropXP";
                    case 2: return "DropGold";
                    case 1: return "DropPremium";
                    default: return "DropItem";
                }
            }
            return "DropItem";
        }
    }
}
