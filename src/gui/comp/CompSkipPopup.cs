/*
 * Popup window root with a timer, a localized header and an item point named Btn. Validate chains
 * to CompRoot, then passes all three to AssertNotNull.
 */
using Brirerix.gui.comp.item;
using UnityEngine;

namespace Brirerix.gui.comp {
    public class CompSkipPopup : CompRoot {
        [SerializeField] public CompTimer Timer;
        [SerializeField] public LocalizeText Header;
        [SerializeField] public CompItemPoint Btn;

        public override void Validate ()
        {
            base.Validate ();
            AssertNotNull(Timer, "Timer");
            AssertNotNull(Header, "Header");
            AssertNotNull(Btn, "Btn");
        }
    }
}
