/*
 * Adds level text and a button to the progress bar; base validation runs before these two asserts.
 */
using UnityEngine;

namespace Brirerix.gui.comp.academy
{
    public class CompAcademyProgress : CompProgressBar
    {

        [SerializeField]
        public LocalizeText TxtLevel;

        [SerializeField]
        public GameButton Btn;

        public override void Validate()
        {
            base.Validate();

            AssertNotNull(TxtLevel, "TxtLevel");
            AssertNotNull(Btn, "Btn");
        }
    }
}
