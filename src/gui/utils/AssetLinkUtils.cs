/*
 * Builds the lookup key for an item's asset from a type prefix, the item id and an icon key. For
 * example, an ELEMENT with Id 7 and iconKey "icon" gives "element_7_icon". CRAFT and BUILD both
 * use "str_", and RECEPT shares "element_", so items of those pairs with the same id map to the
 * same key. Any type not listed throws.
 */
using System;
using Brirerix.confs.addrInfo;
using Brirerix.model.items;

namespace Brirerix.gui.utils
{
    public class AssetLinkUtils
    {
        public AssetLinkUtils() { }

        public static string GetItemAssetKey(ItemInfo item, string iconKey)
        {
            switch (item.Type)
            {
                case TypeItemInfo.ELEMENT:
                    return string.Format("element_{0}_{1}", item.Id, iconKey);
                        
                case TypeItemInfo.CRAFT:
                    return string.Format("str_{0}_{1}", item.Id, iconKey);
                case TypeItemInfo.BOX:
                    return string.Format("box_{0}_{1}", item.Id, iconKey);
                case TypeItemInfo.RANDOM:
                    return string.Format("drop_packet_{0}_{1}", item.Id, iconKey);
                case TypeItemInfo.BUILD:
                    return string.Format("str_{0}_{1}", item.Id, iconKey);
                case TypeItemInfo.RECEPT:
                    return string.Format("element_{0}_{1}", item.Id, iconKey);
                    
                default:
                    throw new Exception("ValidateItemIcon::getAssetKey::Unknown item type");
            }
        }
    }
}
