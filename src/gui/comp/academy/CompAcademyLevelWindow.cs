/*
 * Holds the academy level window's heading, description and simple list; Validate asserts all
 * three after the base checks.
 */
using Brirerix.gui.comp.list;
using UnityEngine;

namespace Brirerix.gui.comp.academy
{
    public class CompAcademyLevelWindow : CompRoot
    {

        [SerializeField]
        public LocalizeText TxtHead;

        [SerializeField]
        public LocalizeText TxtDescription;

        [SerializeField]
        public CompSimpleList List;

        public override void Validate()
        {
            base.Validate();

            AssertNotNull(TxtHead, "TxtHead");
            AssertNotNull(TxtDescription, "TxtDescription");
            AssertNotNull(List, "List");
        }
    }
}
