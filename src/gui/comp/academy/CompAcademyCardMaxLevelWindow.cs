/*
 * Holds the heading, card and key point shown in the academy card max-level window; Validate
 * asserts all three after the base checks.
 */
using Brirerix.gui.comp.item;
using UnityEngine;

namespace Brirerix.gui.comp.academy
{
    public class CompAcademyCardMaxLevelWindow : CompRoot
    {

        [SerializeField]
        public LocalizeText TxtHead;

        [SerializeField]
        public CompCard Card;

        [SerializeField]
        public CompItemPoint Key;

        public override void Validate()
        {
            base.Validate();

            AssertNotNull(TxtHead, "TxtHead");
            AssertNotNull(Card, "Card");
            AssertNotNull(Key, "Key");
        }
    }
}
