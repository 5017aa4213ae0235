/*
 * Adds a list view to the social-button mailbox state, and Validate requires it as well.
 */
using Brirerix.gui.comp.list;
using UnityEngine;

namespace Brirerix.gui.comp.mailbox
{
    public class CompMailboxStateMessages : CompMailboxStateWithSocialButtons
    {
        [SerializeField] public CompListView Content;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Content, nameof(Content));
        }
    }
}
