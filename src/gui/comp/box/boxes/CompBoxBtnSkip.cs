/*
 * Holds a CompTimer and an item point for a box's skip button. Validate asserts both, then calls
 * base.Validate.
 */
using Brirerix.gui.comp.item;
using UnityEngine;

namespace Brirerix.gui.comp.box.boxes {
    public class CompBoxBtnSkip : UIComp
    {
        [SerializeField] public CompTimer Timer;
        [SerializeField] public CompItemPoint ItemPoint;

        public override void Validate()
        {
            AssertNotNull(Timer, "Timer");
            AssertNotNull(ItemPoint, "ItemPoint");
            base.Validate();
        }
    }
}
