/*
 * Item point mediator that also shows the bonus count next to the item.
 */
using Brirerix.gui.comp.item;
using Brirerix.items;

namespace Brirerix.gui.controls {
    
    
    public class UiItemPointWithBonus : UiItemPoint<ItemPointWithBonus, CompItemPointWithBonus> {
        
        public override void dataChanged() {
            base.dataChanged();
            if ((this.View.TxtBonusCount != null)) {
                // Only a positive bonus is shown, e.g. bonus 3 gives "+3"; a zero or negative
                // bonus, or no data, clears the text.
                if (((this.Data != null) 
                            && (0 < this.Data.bonus))) {
                    this.View.TxtBonusCount.text = ("+" + this.Data.bonus);
                }
                else {
                    this.View.TxtBonusCount.text = string.Empty;
                }
            }
        }
    }
}
