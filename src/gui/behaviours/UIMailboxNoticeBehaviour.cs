/*
 * Shows an icon-only notice while the mailbox proxy has unread messages and hides it otherwise.
 * The check runs on enable and again on each unread-count change or message-received signal, and
 * disable removes both subscriptions.
 */
using Brirerix.gui.comp;
using Brirerix.model.proxy;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.gui.behaviours
{
    public class UIMailboxNoticeBehaviour : UIAbstractNoticeBehaviour
    {
        #region dependency

        [Inject]
        public MailboxProxy MailboxProxy;

        [Inject]
        public controller.mailbox.MailboxSignals MailboxSignals;

        #endregion

        public UIMailboxNoticeBehaviour(GameObject viewContainer)
            : base(viewContainer)
        {
        }

        protected override void enable(){
            base.enable();

            MailboxSignals.UnreadMessagesCountChange.add(UpdateVisible);
            MailboxSignals.MessagesReceived.add(UpdateVisible);

            UpdateVisible();
        }

        protected override void disable(){
            MailboxSignals.UnreadMessagesCountChange.remove(UpdateVisible);
            MailboxSignals.MessagesReceived.remove(UpdateVisible);

            base.disable();
        }

        private void UpdateVisible(){
            // Any count above zero shows the icon with no text; zero or less hides the notice.
            if(MailboxProxy.UnreadMessagesCount > 0){
                _control.ShowNotification(new NotificationData{ Text=null, IsIconVisible=true });
            }else{
                _control.HideNotification();
            }
        }

    }


}
