/*
 * Window root with a single localized description text. Validate chains to CompRoot and passes it
 * to AssertNotNull.
 */
using UnityEngine;

namespace Brirerix.gui.comp {
    public class CompWindowPolicy : CompRoot {
        [SerializeField] public LocalizeText TxtDescription;

        public override void Validate ()
        {
            base.Validate ();
            AssertNotNull(TxtDescription, "TxtDescription");
        }
    }
}
