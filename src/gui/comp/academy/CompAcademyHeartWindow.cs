/*
 * Holds the academy heart window's count text and button; Validate asserts both after the base
 * checks.
 */
using TMPro;
using UnityEngine;

namespace Brirerix.gui.comp.academy
{
    public class CompAcademyHeartWindow : CompRoot
    {

        [SerializeField]
        public TextMeshProUGUI Count;

        [SerializeField]
        public TextGameButton Btn;

        public override void Validate()
        {
            base.Validate();

            AssertNotNull(Count, "Count");
            AssertNotNull(Btn, "Btn");
        }
    }
}
