/*
 * Mail list row for a real message. dataChanged fills the title, description, formatted date,
 * award icon, open button and preview image, and refreshes a notification marker. While enabled,
 * the row listens for open clicks and unread-count changes. Opening writes the message id and
 * "message_view" to MailboxWindowObserver.
 */
using Glib.utils;
using Brirerix.controller.mailbox;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp.mailbox;
using Brirerix.gui.utils;
using Brirerix.model.mailbox;
using Brirerix.model.proxy.localizeText;
using TMPro;
using Mivotix.Di;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.mailbox
{
    public class UiMailboxMessageNormal : UiMediatorComposite<MailboxMessageModel, CompMailboxMessageNormal>
    {
        [Inject] public IInjector Injector;
        [Inject] public MailboxWindowObserver MailboxWindowObserver;
        [Inject] public MailboxSignals MailboxSignals;

        private NotificationControl _notificationControl;


        /// <summary>
        /// Shared by all rows, since the text link never changes.
        /// </summary>
        private static readonly TextData OpenButtonText = new TextData() {TextLink = "WindowMailbox.OpenButton"};


        public UiMailboxMessageNormal()
        {
        }

        protected override void init()
        {
            base.init();
            View.FacebookButton.gameObject.SetActive(false);
            View.OpenButton.LocalizeText.Data = OpenButtonText;

            // The notification helper is built by the injector and attached to View.TargetNotif.
            _notificationControl = Injector.InstantiateUnmapped<NotificationControl>();
            _notificationControl.Init(this, View.TargetNotif, AssetLinkKeys.UiNotif1);
        }


        protected override void enable()
        {
            base.enable();
            View.OpenButton.Click.add(OnOpenClick);
            // The marker is refreshed whenever the unread count changes, not only when this row's
            // data changes.
            MailboxSignals.UnreadMessagesCountChange.add(UpdateNotification);
        }


        private void UpdateNotification()
        {
            if (Data == null)
            {
                return;
            }

            var messageModel = Data as MailboxMessageModel;
            // State 0 or an unclaimed award shows the icon without text. Otherwise the marker is
            // hidden.
            if (messageModel.State == 0 || messageModel.HasAward)
            {
                _notificationControl.ShowNotification(new NotificationData() {IsIconVisible = true, Text = null});
            }
            else
            {
                _notificationControl.HideNotification();
            }
        }


        protected override void disable()
        {
            View.OpenButton.Click.remove(OnOpenClick);
            MailboxSignals.UnreadMessagesCountChange.remove(UpdateNotification);
            base.disable();
        }


        private void OnOpenClick(PointerEventData pointerEventData)
        {
            // The id is written before the state, so the message view can read CurrentMessageId as
            // it enables.
            MailboxWindowObserver.CurrentMessageId = Data.Id;
            MailboxWindowObserver.CurrentState = "message_view";
        }

        public override void dataChanged()
        {
            base.dataChanged();

            if (Data == null)
            {
                return;
            }

            UpdateNotification();
            View.TxtHead.text = Data.Title;
            View.TxtDescription.text = Data.Description;
            // The message timestamp is shown as day.month.four-digit year.
            View.TxtDate.text = TimeUtil.TimestampToDateTime(Data.Time).ToString("dd.MM.yyyy");
            View.AwardIcon.gameObject.SetActive(Data.HasAward);
            View.OpenButton.gameObject.SetActive(Data.CanOpen);
            // A null preview image skips validation and leaves the image component as it was.
            if (!Data.PreviewImage.IsNull())
            {
                View.Image.Validate(Data.PreviewImage);
            }
        }
    }
}
