/*
 * Crafting flag that adds a static item list, passed to AssertNotNull after the CompFlagBase
 * check.
 */
using UnityEngine;
using Brirerix.gui.comp.list;

namespace Brirerix.gui.comp.flags
{
    public class CompCraftingFlag : CompFlagBase
    {
        [SerializeField] public CompListStatic ItemsList;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(ItemsList, "ItemsList");
        }
    }
}
