/*
 * Adds a timer and an action point to the animal slot base; both are asserted after the Animal
 * check.
 */
using Brirerix.gui.comp.item;
using UnityEngine;

namespace Brirerix.gui.comp.animal
{
    public class CompAnimalSlotProcess : CompAnimalSlotBase
	{
        [SerializeField]
        public CompTimer Timer;

        [SerializeField]
        public CompItemPoint Btn;

        public override void Validate()
        {
            base.Validate();

            AssertNotNull(Timer, "Timer");
            AssertNotNull(Btn, "Btn");
        }
	}
}
