/*
 * Adds a TextMeshPro count to the simple flag. Validate runs the whole base chain, then passes
 * Count to AssertNotNull.
 */
using TMPro;
using UnityEngine;

namespace Brirerix.gui.comp.flags
{
    public class CompSimpleFlagWithText : CompSimpleFlag
    {
        [SerializeField] public  TextMeshProUGUI Count;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Count, "Count");
        }
    }
}
