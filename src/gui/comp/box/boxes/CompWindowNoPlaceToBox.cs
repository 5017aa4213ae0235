/*
 * Binds a root window: heading and description texts, an icon, a separate LocalizeText for the buy
 * button, an item point and a Continue TextGameButton. Validate asserts all six references, then
 * calls base.Validate.
 */
using Brirerix.gui.comp.item;

namespace Brirerix.gui.comp.box.boxes {
    public class CompWindowNoPlaceToBox : CompRoot
    {
        [UnityEngine.SerializeField] public LocalizeText TxtHead;
        [UnityEngine.SerializeField] public LocalizeText Description;
        [UnityEngine.SerializeField] public CompImage Icon;
        [UnityEngine.SerializeField] public LocalizeText BtnBuyText;
        [UnityEngine.SerializeField] public CompItemPoint ItemPoint;
        [UnityEngine.SerializeField] public TextGameButton Continue;

        public override void Validate()
        {
            AssertNotNull(TxtHead, "TxtHead");
            AssertNotNull(Description, "Description");
            AssertNotNull(Icon, "Icon");
            AssertNotNull(BtnBuyText, "BtnBuyText");
            AssertNotNull(ItemPoint, "ItemPoint");
            AssertNotNull(Continue, "Continue");
            base.Validate();
        }
    }
}
