/*
 * Window root with a single localized text. Validate chains to CompRoot and passes Text to
 * AssertNotNull.
 */
using UnityEngine;

namespace Brirerix.gui.comp {
    public class CompFlyMessage : CompRoot {
        [SerializeField] public LocalizeText Text;

        public override void Validate ()
        {
            base.Validate ();
            AssertNotNull(Text, "Text");
        }
    }
}
