/*
 * Binds the second card face, which holds a subset of CompCardFace1's fields: an item point plus
 * name and type texts. Validate runs the base check, then asserts all three.
 */
using Brirerix.gui.comp.item;

namespace Brirerix.gui.comp.box.collectCards {
    public class CompCardFace2 : UIComp
    {
        public CompItemPoint ItemPoint;
        public LocalizeText NameText;
        public LocalizeText TypeText;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(ItemPoint, "ItemPoint");
            AssertNotNull(NameText, "NameText");
            AssertNotNull(TypeText, "TypeText");
        }
    }
}
