/*
 * Turns an ItemPoint's required count and the amount stored in ResourceProxy into display text
 * chosen by format. Amounts are wrapped in a rich-text colour tag when storage holds fewer than
 * required.
 */
using System;
using Brirerix.items;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.gui.utils
{
    public class ItemPointCountFormatter
    {
        private const string COLOR = "ff8c95";
        
        [Inject]
        public ResourceProxy resource;

        public string acceptFormat(ItemPointCountFormat format, ItemPoint item)
        {
            // A null item, like an unknown format, gives an empty string.
            if (item == null)
                return String.Empty;
            switch (format)
            {
                case ItemPointCountFormat.ON_STORAGE_AND_CURRENT: 
                    var count = resource.RealStore.GetCount(item);
                    // With 3 stored and 5 required this returns "<color=#ff8c95>3</color>/5"; with
                    // 7 stored it returns "7/5".
                    if (count >= item.count)
                        return count + "/" + item.count;
                    return $"<color=#{COLOR}>{count}</color>/{item.count}";
                
                case ItemPointCountFormat.ON_STORAGE:
                    return resource.RealStore.GetCount(item).ToString();
                
                case ItemPointCountFormat.CURRENT:
                    return item.count.ToString();
                
                case ItemPointCountFormat.CURRENT_CONTAINS:
                    // Shows only the required count, coloured when storage holds less than it.
                    if (resource.RealStore.GetCount(item) >= item.count)
                        return item.count.ToString();
                    return $"<color=#{COLOR}>{item.count}</color>";
                
                case ItemPointCountFormat.CURRENT_MORE_ONE:
                    // A count of 1 or less gives an empty string, so single items show no number.
                    return item.count > 1 ? item.count.ToString() : String.Empty;
                
                case ItemPointCountFormat.CURRENT_X:
                    return $"x{item.count}";
                
                case ItemPointCountFormat.CURRENT_PLUS:
                    return $"+{item.count}";
                
                default: return String.Empty;
            }
        }
    }
}
