/*
 * Root component of the mailbox window holding its title text and states container; Validate
 * requires both.
 */
using Brirerix.gui.comp.list;
using UnityEngine;

namespace Brirerix.gui.comp.mailbox
{
    public class CompWindowMailbox : CompRoot
    {
        [SerializeField] public LocalizeText Title;
        [SerializeField] public CompMailboxStates States;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Title, nameof(Title));
            AssertNotNull(States, nameof(States));
        }
    }
}
