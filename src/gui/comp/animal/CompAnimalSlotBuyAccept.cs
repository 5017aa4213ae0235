/*
 * Holds the buy-confirmation slot's parts: confirm and cancel buttons, cost point and text.
 */
using Brirerix.gui.comp.item;
using UnityEngine;

namespace Brirerix.gui.comp.animal
{
    public class CompAnimalSlotBuyAccept : UIComp
	{
        [SerializeField]
        public GameButton Btn;

        [SerializeField]
        public GameButton BtnCancel;

        [SerializeField]
        public CompItemPoint Cost;

        [SerializeField]
        public LocalizeText Txt;

        /// <summary>
        /// All four fields are asserted after the base checks, so each one is required.
        /// </summary>
        public override void Validate()
        {
            base.Validate();

            AssertNotNull(BtnCancel, "BtnCancel");
            AssertNotNull(Cost, "Cost");
            AssertNotNull(Btn, "Btn");
            AssertNotNull(Txt, "Txt");
        }
	}

}
