/*
 * Non-generic form of the item point mediator for plain item points.
 */
using Brirerix.items;

namespace Brirerix.gui.controls {
    
    
    public class UiItemPoint : UiItemPoint<ItemPoint, comp.item.CompItemPoint> {
        
    }
}
