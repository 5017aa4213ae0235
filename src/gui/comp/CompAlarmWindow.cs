/*
 * Window root holding two text buttons and two localized text fields. Validate chains to the
 * CompRoot check, then passes each of the four references, labelled by its field name, to
 * AssertNotNull.
 */
using UnityEngine;

namespace Brirerix.gui.comp {
    public class CompAlarmWindow : CompRoot {
        [SerializeField] public TextGameButton Ok;
        [SerializeField] public TextGameButton Cancel;
        [SerializeField] public LocalizeText Header;
        [SerializeField] public LocalizeText Description;

        public override void Validate ()
        {
            base.Validate ();
            AssertNotNull(Ok, "Ok");
            AssertNotNull(Cancel, "Cancel");
            AssertNotNull(Header, "Header");
            AssertNotNull(Description, "Description");
        }
    }

}
