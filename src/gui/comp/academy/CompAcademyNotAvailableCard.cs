/*
 * Holds the card and text used for an unavailable academy card; both are asserted.
 */
using UnityEngine;

namespace Brirerix.gui.comp.academy
{
    public class CompAcademyNotAvailableCard : UIComp
    {

        [SerializeField]
        public CompCard Card;

        [SerializeField]
        public LocalizeText Txt;

        public override void Validate()
        {
            base.Validate();

            AssertNotNull(Card, "Card");
            AssertNotNull(Txt, "Txt");
        }
    }
}
