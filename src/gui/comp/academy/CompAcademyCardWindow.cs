/*
 * Holds the academy card window's parts: heading, progress bar with arrow, card, description,
 * bonus, an action point used as the button, and key points for before and after.
 */
using Brirerix.gui.comp.item;
using UnityEngine;

namespace Brirerix.gui.comp.academy
{
    public class CompAcademyCardWindow : CompRoot
    {

        [SerializeField]
        public LocalizeText TxtHead;

        [SerializeField]
        public CompProgressBar ProgressBar;

        [SerializeField]
        public GameObject Arrow;

        [SerializeField]
        public CompCard Card;

        [SerializeField]
        public LocalizeText TxtDescription;

        [SerializeField]
        public CompItemPoint Bonus;

        [SerializeField]
        public CompItemPoint Btn;

        [SerializeField]
        public CompItemPoint KeyBefore;

        [SerializeField]
        public CompItemPoint KeyAfter;

        /// <summary>
        /// Validate runs the base checks, then asserts all nine references, so every one must be
        /// assigned.
        /// </summary>
        public override void Validate()
        {
            base.Validate();

            AssertNotNull(TxtHead, "TxtHead");
            AssertNotNull(Card, "Card");
            AssertNotNull(ProgressBar, "ProgressBar");
            AssertNotNull(Arrow, "Arrow");
            AssertNotNull(TxtDescription, "TxtDescription");
            AssertNotNull(Bonus, "Bonus");
            AssertNotNull(Btn, "Btn");
            AssertNotNull(KeyBefore, "KeyBefore");
            AssertNotNull(KeyAfter, "KeyAfter");
        }
    }
}
