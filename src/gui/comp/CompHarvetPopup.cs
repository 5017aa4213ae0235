/*
 * Popup window root with an image and a button. Validate chains to CompRoot, then passes Image and
 * Btn to AssertNotNull.
 */
using UnityEngine;

namespace Brirerix.gui.comp {
    public class CompHarvetPopup : CompRoot {
        [SerializeField] public CompImage Image;
        [SerializeField] public GameButton Btn;

        public override void Validate ()
        {
            base.Validate ();
            AssertNotNull(Image, "Image");
            AssertNotNull(Btn, "Btn");
        }
    }
}
