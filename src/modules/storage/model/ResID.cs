/*
 * Names integer ids for resources and storages, and offers static predicates that classify an
 * ItemPoint. The plain resource checks compare type and id directly. The card and gem checks ask
 * an IItemInfoProvider for the item's info and test its groups. The list variants differ on empty
 * input: isCards and isGems return false for a null or empty list, while hasGem needs only one
 * match.
 */
using Brirerix.model.items;
using Brirerix.model.provider;
using Brirerix.items;
using Brirerix.gameObjs;

namespace Brirerix.modules.storage.model
{
    public class ResID
    {
        /// <summary>
        /// Same values as StorageTypes.STORAGE and WAREHOUSE; DIAMONDS and COINS reuse 1 and 2 for
        /// resource items.
        /// </summary>
        public const int STORAGE = 1;
        
        public const int AMBAR = 2;

        /// <summary>
        /// One shared instance, created when the class is initialized, pairing the resource type
        /// with the DIAMONDS id.
        /// </summary>
        public static readonly ItemPoint ZeroDiamonds = new ItemPoint(ItemType.RESOURCE, DIAMONDS, 0);

        public const int XP = 0;
        public const int DIAMONDS = 1;
        public const int COINS = 2;
        public const int DEAD_STAR = 5;
        public const int ACAD_XP = 6;
        public const int CARD_PACK = 1028;
        public const int REPA = 22;        
        
        public const int HEARTS = 1107;
        public const int CLAN_REPUTATION = 1110;
        public const int USER_LEVEL = 1111;
        public const int ACADEMY_LEVEL = 1112;

        public static bool isCard(ItemPoint item, IItemInfoProvider itemInfoProvider){
            // A null item returns false without calling the provider.
            ItemInfo info = item != null ? itemInfoProvider.getInfo(item, true) : null;
            return info != null && info.HasGroupId(ItemGroups.CARDS);
        }
        
        /// <summary>
        /// Matches the DEAD_STAR resource.
        /// </summary>
        public static bool isStar(ItemPoint item){
            return item != null && item.type == ItemType.RESOURCE && item.id == DEAD_STAR;
        }

        /// <summary>
        /// True only for a non-empty list in which every entry is a card; a single null or non-card
        /// entry makes it false.
        /// </summary>
        public static bool isCards(System.Collections.Generic.List<ItemPoint> items, IItemInfoProvider itemInfoProvider){
            if (items != null && items.Count > 0){
                for (int i = 0, l = items.Count; i < l; ++i){
                    if (!isCard(items[i], itemInfoProvider))
                        return false;
                }
                return true;
            }
            return false;
        }

        public static bool isGem(ItemPoint item, IItemInfoProvider itemInfoProvider)
        {
            ItemInfo info = item != null ? itemInfoProvider.getInfo(item, true) : null;
            return info != null && info.HasGroupId(1012);
        }
        
        /// <summary>
        /// True as soon as one entry is a gem; null or empty lists give false.
        /// </summary>
        public static bool hasGem(System.Collections.Generic.List<ItemPoint> items, IItemInfoProvider itemInfoProvider){
            if (items != null && items.Count > 0){
                for (int i = 0, l = items.Count; i < l; ++i){
                    if (isGem(items[i], itemInfoProvider))
                        return true;
                }
            }
            return false;
        }

        public static bool isGems(System.Collections.Generic.List<ItemPoint> items, IItemInfoProvider itemInfoProvider){
            if (items != null && items.Count > 0){
                for (int i = 0, l = items.Count; i < l; ++i){
                    if (!isGem(items[i], itemInfoProvider))
                        return false;
                }
                return true;
            }
            return false;
        }

        public static bool isDiamonds(ItemPoint item)
        {
            return item != null && item.type == ItemType.RESOURCE && item.id == DIAMONDS;
        }

        public static bool isXP(ItemPoint item)
        {
            return item != null && item.type == ItemType.RESOURCE && item.id == XP;
        }

        public static bool isCoins(ItemPoint item){
            return item != null && item.type == ItemType.RESOURCE && item.id == COINS;
        }

        public static bool isHearts(ItemPoint item){
            return item != null && item.type == ItemType.RESOURCE && item.id == HEARTS;
        }

        public static bool isRepa(ItemPoint item){
            return item != null && item.type == ItemType.RESOURCE && item.id == REPA;
        }

        public static bool isRes(ItemPoint item){
            // Covers only XP, DIAMONDS, COINS and REPA; a resource with id 5 (DEAD_STAR) gives
            // false here and in isService.
            return item != null && item.type == ItemType.RESOURCE && (item.id == XP || item.id == DIAMONDS || item.id == COINS || item.id == REPA);
        }

        public static bool isService(ItemPoint item){
            // Extends isRes with HEARTS, CLAN_REPUTATION, USER_LEVEL and ACADEMY_LEVEL; ACAD_XP
            // and CARD_PACK are not included.
            return item != null && item.type == ItemType.RESOURCE && (isRes(item) || item.id == HEARTS || item.id == CLAN_REPUTATION || item.id == USER_LEVEL || item.id == ACADEMY_LEVEL);
        }

        /// <summary>
        /// A static field, not readonly, set once from ItemUtils.drop_packet(-2) during class
        /// initialization.
        /// </summary>
        public static ItemPoint abstract_card_info = ItemUtils.drop_packet(-2);
    }
}
