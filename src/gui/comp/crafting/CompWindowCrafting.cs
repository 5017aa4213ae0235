/*
 * Crafting window root with two static lists, one for recipes and one for slots, plus a header.
 * Its fields carry the Mivotix.Di Inject attribute rather than SerializeField, and Validate still
 * passes all three to AssertNotNull after the CompRoot check.
 */
using Brirerix.gui.comp.list;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp.crafting {
    public class CompWindowCrafting : CompRoot {
        [Inject] public CompListStatic RecipesList;
        [Inject] public CompListStatic SlotsList;
        [Inject] public LocalizeText Header;

        public override void Validate ()
        {
            base.Validate ();
            AssertNotNull(RecipesList, "RecipesList");
            AssertNotNull(SlotsList, "SlotsList");
            AssertNotNull(Header, "Header");
        }
    }
}
