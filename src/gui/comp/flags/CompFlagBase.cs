/*
 * Base flag window root with one button. Validate chains to CompRoot and passes Btn to
 * AssertNotNull.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp.flags {
    public class CompFlagBase : CompRoot
    {
        [SerializeField] public GameButton Btn;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Btn, "Btn");
        }
    }
}
