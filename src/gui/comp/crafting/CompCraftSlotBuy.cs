/*
 * Holds one button, which Validate passes to AssertNotNull after the UIComp check.
 */
using UnityEngine;

namespace Brirerix.gui.comp.crafting
{
    public class CompCraftSlotBuy : UIComp
    {
        [SerializeField] public GameButton Btn;

        public override void Validate ()
        {
            base.Validate ();
            AssertNotNull(Btn, "Btn");
        }
    }
}
