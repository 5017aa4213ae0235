/*
 * Holds the two face objects of a collecting card, PFace1 and PFace2. Validate runs the base
 * check, then asserts both.
 */
using UnityEngine;

namespace Brirerix.gui.comp.box.collectCards {
    public class CompCollectingCard : UIComp
    {
        [SerializeField] public GameObject PFace1;
        [SerializeField] public GameObject PFace2;


        public override void Validate()
        {
            base.Validate();
            AssertNotNull(PFace1, "PFace1");
            AssertNotNull(PFace2, "PFace2");
        }
    }
}
