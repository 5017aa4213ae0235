/*
 * Base for mailbox states carrying three social buttons. Validate asserts all three, and both
 * subclasses call base.Validate, so these checks run for them too.
 */
using UnityEngine;

namespace Brirerix.gui.comp.mailbox
{
    public class CompMailboxStateWithSocialButtons : UIComp
    {
        [SerializeField] public GameButton FacebookButton;
        [SerializeField] public GameButton VkButton;
        [SerializeField] public GameButton InstagramButton;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(FacebookButton, nameof(FacebookButton));
            AssertNotNull(VkButton, nameof(VkButton));
            AssertNotNull(InstagramButton, nameof(InstagramButton));
        }
    }
}
