/*
 * Adds a localized text field to the social-button mailbox state, and Validate requires it too.
 */
using UIWidgets;
using UnityEngine;

namespace Brirerix.gui.comp.mailbox
{
    public class CompMailboxStateNone : CompMailboxStateWithSocialButtons
    {
        [SerializeField] public LocalizeText Text;
        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Text, nameof(Text));
        }
    }
}
