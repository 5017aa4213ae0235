/*
 * Window root with two text buttons and one localized header, and no description field. Validate
 * chains to CompRoot, then passes these three references to AssertNotNull.
 */
using UnityEngine;

namespace Brirerix.gui.comp {
    public class CompExitWindow : CompRoot {
        [SerializeField] public TextGameButton Ok;
        [SerializeField] public TextGameButton Cancel;
        [SerializeField] public LocalizeText Header;

        public override void Validate ()
        {
            base.Validate ();
            AssertNotNull(Ok, "Ok");
            AssertNotNull(Cancel, "Cancel");
            AssertNotNull(Header, "Header");
        }
    }
}
