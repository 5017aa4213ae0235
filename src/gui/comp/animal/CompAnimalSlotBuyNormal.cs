/*
 * Holds the single button of a normal buy slot and asserts it.
 */
using UnityEngine;

namespace Brirerix.gui.comp.animal
{
    public class CompAnimalSlotBuyNormal : UIComp
	{
        [SerializeField]
        public GameButton Btn;

        public override void Validate()
        {
            base.Validate();
            
            AssertNotNull(Btn, "Btn");
        }
	}
}
