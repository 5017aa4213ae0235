/*
 * Holds three face objects for a card stat: academy, empty and element. These fields carry the
 * Mivotix.Di Inject attribute instead of SerializeField, and Validate asserts all three after the
 * base check.
 */
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.comp.box.statCards {
    public class CompCardStat : UIComp
    {
        [Inject]
        public GameObject FaceAcademy;
        [Inject]
        public GameObject FaceEmpty;
        [Inject]
        public GameObject FaceElement;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(FaceAcademy, "FaceAcademy");
            AssertNotNull(FaceEmpty, "FaceEmpty");
            AssertNotNull(FaceElement, "FaceElement");
        }
    }
}
