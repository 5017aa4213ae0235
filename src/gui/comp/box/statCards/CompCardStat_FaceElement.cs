/*
 * Holds one item point for the element face of a card stat and asserts it after the base check.
 */
using Brirerix.gui.comp.item;

namespace Brirerix.gui.comp.box.statCards {
    public class CompCardStat_FaceElement : UIComp
    {
        public CompItemPoint ItemPoint;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(ItemPoint, "ItemPoint");
        }
    }
}
