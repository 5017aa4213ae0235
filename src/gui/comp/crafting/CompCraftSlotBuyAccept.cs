/*
 * Holds accept and decline buttons, a cost shown through a CompItemPoint, and a localized text.
 * Validate chains to UIComp, then passes all four to AssertNotNull.
 */
using Brirerix.gui.comp.item;
using UnityEngine;

namespace Brirerix.gui.comp.crafting
{
    public class CompCraftSlotBuyAccept : UIComp
    {
        [SerializeField] public GameButton BtnAccept;
        [SerializeField] public CompItemPoint Cost;
        [SerializeField] public GameButton BtnDecline;
        [SerializeField] public LocalizeText Text;

        public override void Validate ()
        {
            base.Validate ();
            AssertNotNull(BtnAccept, "BtnAccept");
            AssertNotNull(BtnDecline, "BtnDecline");
            AssertNotNull(Cost, "Cost");
            AssertNotNull(Text, "Text");
        }
    }
}
