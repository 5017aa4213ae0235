/*
 * Popup window root carrying one CompItemPoint. Validate chains to CompRoot, then passes ItemPoint
 * to AssertNotNull.
 */
using Brirerix.gui.comp.item;
using UnityEngine;

namespace Brirerix.gui.comp {
    public class CompDragAndDropPopup : CompRoot {
        [SerializeField] public CompItemPoint ItemPoint;

        public override void Validate ()
        {
            base.Validate ();
            AssertNotNull(ItemPoint, "ItemPoint");
        }
    }
}
