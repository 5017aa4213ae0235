/*
 * Holds the academy award window's heading, description and button references; Validate asserts
 * that each one is assigned after the base checks run.
 */
using UnityEngine;

namespace Brirerix.gui.comp.academy
{
    public class CompAcademyAwardWindow: CompRoot
    {

        [SerializeField]
        public LocalizeText TxtHead;

        [SerializeField]
        public LocalizeText TxtDescription;

        [SerializeField]
        public TextGameButton Btn;

        public override void Validate()
        {
            base.Validate();

            AssertNotNull(TxtHead, "TxtHead");
            AssertNotNull(TxtDescription, "TxtDescription");
            AssertNotNull(Btn, "Btn");
        }
    }
}
