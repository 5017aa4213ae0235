/*
 * Holds the ProtoSelected and ProtoDeselected GameObject references. Validate runs the base check
 * before passing each of them to AssertNotNull.
 */
using UnityEngine;

namespace Brirerix.gui.comp {
    public class CompSelectableStatesBtn : UIComp
    {
        [SerializeField] public GameObject ProtoSelected;
        [SerializeField] public GameObject ProtoDeselected;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(ProtoSelected, "ProtoSelected");
            AssertNotNull(ProtoDeselected, "ProtoDeselected");
        }
    }
}
