/*
 * Holds one TextGameButton and asserts it before calling base.Validate.
 */
using UnityEngine;

namespace Brirerix.gui.comp.box.boxes {
    public class CompBoxBtnStart : UIComp
    {
        [SerializeField] public TextGameButton Btn;

        public override void Validate()
        {
            AssertNotNull(Btn, "Btn");
            base.Validate();
        }
    }
}
