/*
 * Holds the parts of one academy card slot: the card, a clan emblem, a bonus point, a progress
 * bar, a button and an arrow. Validate asserts that all six are assigned.
 */
using Brirerix.gui.comp.item;
using UnityEngine;

namespace Brirerix.gui.comp.academy
{
    public class CompAcademyCard : UIComp
    {

        [SerializeField]
        public CompCard Card;

        [SerializeField]
        public GameObject ClanEmblem;

        [SerializeField]
        public CompItemPoint Bonus;

        [SerializeField]
        public CompProgressBar ProgressBar;

        [SerializeField]
        public GameButton Btn;

        [SerializeField]
        public GameObject Arrow;

        /// <summary>
        /// Base checks run first, then each field is asserted by name.
        /// </summary>
        public override void Validate()
        {
            base.Validate();

            AssertNotNull(Card, "Card");
            AssertNotNull(ClanEmblem, "ClanEmblem");
            AssertNotNull(Bonus, "Bonus");
            AssertNotNull(ProgressBar, "ProgressBar");
            AssertNotNull(Btn, "Btn");
            AssertNotNull(Arrow, "Arrow");
        }
    }
}
