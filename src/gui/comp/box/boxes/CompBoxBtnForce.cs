/*
 * Holds an item point and a description text for a box button. Validate asserts both before
 * calling base.Validate.
 */
using Brirerix.gui.comp.item;
using UnityEngine;

namespace Brirerix.gui.comp.box.boxes {
    public class CompBoxBtnForce : UIComp
    {
        [SerializeField] public CompItemPoint ItemPoint;
        [SerializeField] public LocalizeText TextDesc;

        public override void Validate()
        {
            AssertNotNull(ItemPoint, "ItemPoint");
            AssertNotNull(TextDesc, "TextDesc");
            base.Validate();
        }
    }
}
