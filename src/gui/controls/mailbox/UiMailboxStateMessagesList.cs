/*
 * Mailbox state that lists all messages in a recycling list view, padded to at least three rows. A
 * visible-items observer reports which rows appear on screen. Ids of unread messages that have no
 * open action are collected while shown and sent to MailboxCmds.ReadMessages in one batch on
 * disable. Each enable resets that set and rebuilds the list.
 */
using System.Collections.Generic;
using Brirerix.controller.mailbox;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp.mailbox;
using Brirerix.gui.comp.list;
using Brirerix.gui.controls.lists;
using Brirerix.gui.utils;
using Brirerix.model.mailbox;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.gui.controls.mailbox
{
    public class UiMailboxStateMessagesList : UiMailboxStateWithSocialButtons<CompMailboxStateMessages>, UIListVisibleItemsObserver.IListener
    {
        [Inject] public UIBuilder UIBuilder;
        [Inject] public MailboxProxy MailboxProxy;
        [Inject] public UIBehaviorBuilder UIBehaviorBuilder;
        [Inject] public MailboxCmds MailboxCmds;

        private UiListView<MailboxMessageModel, CompMailboxMessage, CompListView> _list;
        private UIListVisibleItemsObserver<MailboxMessageModel, CompMailboxMessage, CompListView> _listVisibleItemsObserver;
        private readonly HashSet<int> _shownMessages = new HashSet<int>(); // Not present == NotShown

        public UiMailboxStateMessagesList()
        {
        }

        protected override void init()
        {
            base.init();
            _list = UIBuilder.BuildViewList<MailboxMessageModel, CompMailboxMessage, UiMailboxMessageRenderer>(View.Content, this, gameObject.transform);
            _listVisibleItemsObserver = UIBehaviorBuilder.BuildListVisibleItemsObserver(this, _list, this);
        }

        
        /// <summary>
        /// Called by the visible-items observer with the index of a row that became visible.
        /// </summary>
        public void OnItemShown(int itemIndex)
        {
            List<MailboxMessageModel> messages = MailboxProxy.Messages;
            // The index is checked against the proxy's real messages, so padding rows past the end
            // are ignored here.
            if (itemIndex < 0 || itemIndex >= messages.Count)
            {
                return;
            }
            var model = messages[itemIndex];
            // Only unread messages without an open button are counted as read by being seen.
            // Openable messages are marked read in the message view instead.
            if (model == null || model.Id < 0 || model.CanOpen || model.State != (int)MailboxMessageState.NotRead)
            {
                return;
            }
            // A HashSet keeps each id once, however often the row scrolls in and out.
            _shownMessages.Add(model.Id);
        }

        
        protected override void enable()
        {
            base.enable();
            _shownMessages.Clear();
            // A copy is padded so the proxy's own list is not changed.
            var messages = new List<MailboxMessageModel>(MailboxProxy.Messages);
            // With 1 message, two rows with Id -1 are added. The renderer shows those as empty
            // placeholders.
            while (messages.Count < 3)
            {
                messages.Add(new MailboxMessageModel(){Id = -1});
            }
            _list.Data = messages;
            // Checks right away for rows already on screen, since nothing may scroll before the
            // user leaves.
            _listVisibleItemsObserver.UpdateState();
        }

        protected override void disable()
        {
            // Every seen id is sent in one batch before the set is cleared.
            MailboxCmds.ReadMessages(_shownMessages);
            _shownMessages.Clear();
            base.disable();
        }
    }
}
