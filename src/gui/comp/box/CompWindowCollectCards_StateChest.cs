/*
 * Holds the single button of a chest state. Validate runs the base check, then asserts Btn.
 */
using UnityEngine;

namespace Brirerix.gui.comp.box {
    public class CompWindowCollectCards_StateChest : UIComp
    {
        [SerializeField] public GameButton Btn;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Btn, "Btn");
        }
    }
}
