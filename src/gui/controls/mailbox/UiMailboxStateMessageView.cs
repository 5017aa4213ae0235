using Brirerix.controller.mailbox;
using Brirerix.gui.comp.item;
using Brirerix.gui.comp.list;
using Brirerix.gui.comp.mailbox;
using Brirerix.gui.controls.lists;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.mailbox;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Mivotix.Di;

namespace Brirerix.gui.controls.mailbox
{
    /// <summary>
    /// Mailbox state that shows one message with its awards. On enable it loads the message whose
    /// id is in MailboxWindowObserver.CurrentMessageId, shows it, and marks it read if it was
    /// unread. While enabled, it refreshes on MessagesUpdate. Disable unsubscribes and drops the
    /// message. The back button returns to the list, or to "none" when the proxy has no messages.
    /// </summary>
    public class UiMailboxStateMessageView : UiMediatorComposite<int, CompMailboxStateMessageView>
    {
        [Inject] public MailboxProxy MailboxProxy;
        [Inject] public MailboxWindowObserver MailboxWindowObserver;
        [Inject] public UIBuilder UIBuilder;
        [Inject] public MailboxCmds MailboxCmds;
        [Inject] public MailboxSignals MailboxSignals;

        private UiListView<ItemPoint, CompItemPoint, CompListStatic> _awardsList;
        private MailboxMessageModel _message;
        private static readonly TextData AwardMessageText = new TextData() {TextLink = "WindowMailbox.AwardMessage"};
        private static readonly TextData AwardButtonText = new TextData() {TextLink = "WindowMailbox.GetAwardButton"};


        public UiMailboxStateMessageView()
        {
        }

        protected override void init()
        {
            base.init();
            View.FacebookButton.gameObject.SetActive(false);
            View.GetAwardButton.Click.add(OnGetAwardClick);
            View.ButtonBack.Click.add(OnButtonBackClick);
            View.TxtReward.Data = AwardMessageText;
            View.GetAwardButton.LocalizeText.Data = AwardButtonText;
            _awardsList = UIBuilder.BuildItemList(View.AwardsList, this);
        }


        private void OnButtonBackClick(UnityEngine.EventSystems.PointerEventData pointerEventData)
        {
            // Going back with no messages left, for example after the last one was removed, shows
            // the empty state rather than an empty list.
            MailboxWindowObserver.CurrentState =
                MailboxProxy.MessagesCount == 0
                    ? "none"
                    : "messages_list";
        }


        private void OnGetAwardClick(UnityEngine.EventSystems.PointerEventData e)
        {
            // Clicks while no message is loaded, such as after enable returned early, do nothing.
            if (_message != null)
            {
                MailboxCmds.GetMessageAward(_message.Id);
            }
        }


        protected override void enable()
        {
            base.enable();
            // -1 means no message was chosen, so nothing is shown or subscribed.
            if (MailboxWindowObserver.CurrentMessageId == -1)
            {
                return;
            }

            _message = MailboxProxy.GetMessage(MailboxWindowObserver.CurrentMessageId);
            if (_message == null)
            {
                return;
            }

            // The handler is subscribed before the first UpdateView, so award claims and read
            // changes made from here redraw the view.
            MailboxSignals.MessagesUpdate.add(UpdateView);
            UpdateView();

            // Opening an unread message reads it at once. Messages that are already read are not
            // sent again.
            if (_message.State == (int) MailboxMessageState.NotRead)
            {
                MailboxCmds.ReadMessage(_message.Id);
            }
        }


        private void UpdateView()
        {
            View.TxtHead.text = _message.Title;
            View.TxtDescription.text = _message.Text;
            View.TxtReward.gameObject.SetActive(_message.HasAward);
            View.GetAwardButton.gameObject.SetActive(_message.HasAward);
            // The award text, button and list are shown or hidden together based on HasAward.
            _awardsList.gameObject.SetActive(_message.HasAward);
            View.Image.gameObject.SetActive(!_message.Image.IsNull());
            if (!_message.Image.IsNull())
            {
                View.Image.Validate(_message.Image);
            }

            if (_message.HasAward)
            {
                // Award data is assigned only when the message has awards. Otherwise the list is
                // just hidden.
                _awardsList.Data = _message.Awards;
            }
        }


        protected override void disable()
        {
            MailboxSignals.MessagesUpdate.remove(UpdateView);
            // Clearing the message makes award clicks after disable do nothing.
            _message = null;
            base.disable();
        }
    }
}
