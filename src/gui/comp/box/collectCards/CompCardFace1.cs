/*
 * Binds the first face of a collected card: a background image, two item points named ItemPoint
 * and KeyPoint, name and type texts, and a progress bar with an arrow. Its plain public fields are
 * still serialized by Unity. Validate runs the base check, then asserts all six.
 */
using Brirerix.gui.comp.item;

namespace Brirerix.gui.comp.box.collectCards {
    public class CompCardFace1 : UIComp
    {
        public CompImage Background;
        public CompItemPoint ItemPoint;
        public CompItemPoint KeyPoint;
        public LocalizeText NameText;
        public LocalizeText TypeText;
        public CompProgressBarWithArrow CardProgress;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Background, "Background");
            AssertNotNull(ItemPoint, "ItemPoint");
            AssertNotNull(KeyPoint, "KeyPoint");
            AssertNotNull(NameText, "NameText");
            AssertNotNull(TypeText, "TypeText");
            AssertNotNull(CardProgress, "CardProgress");
        }
    }
}
