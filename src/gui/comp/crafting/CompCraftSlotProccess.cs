/*
 * Holds a timer and two CompItemPoint references, Btn and ItemPoint. Validate chains to UIComp and
 * passes all three to AssertNotNull.
 */
using Brirerix.gui.comp.item;
using UnityEngine;

namespace Brirerix.gui.comp.crafting
{
    public class CompCraftSlotProccess : UIComp
    {
        [SerializeField] public CompTimer Timer;
        [SerializeField] public CompItemPoint Btn;
        [SerializeField] public CompItemPoint ItemPoint;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Timer, "Timer");
            AssertNotNull(Btn, "Btn");
            AssertNotNull(ItemPoint, "ItemPoint");
        }
    }

}
