/*
 * Mailbox state shown when there are no messages. It sets its localized text on each enable.
 */
using Brirerix.gui.comp.mailbox;
using Brirerix.model.proxy.localizeText;

namespace Brirerix.gui.controls.mailbox
{
    public class UiMailboxStateNone : UiMailboxStateWithSocialButtons<CompMailboxStateNone>
    {
        /// <summary>
        /// One text link shared by every instance.
        /// </summary>
        private static TextData _textData = new TextData() {TextLink = "WindowMailbox.NoMessages"};

        public UiMailboxStateNone()
        {
        }

        protected override void enable()
        {
            base.enable();
            View.Text.Data = _textData;
        }
    }
}
