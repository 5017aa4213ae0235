/*
 * Claims a mailbox message's award from the server. execute skips messages that are missing or
 * have no award, takes a lock and sends the request. The answer releases the lock, clears the
 * stored awards, shows and applies the returned items, removes the message when the server says
 * to, and dispatches MessagesUpdate.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.controller.app;
using Brirerix.controller.drop;
using Brirerix.items;
using Brirerix.model.mailbox;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.controller.mailbox {
	public class CmdMailboxGetMessageAward : ICommand {

		[Inject]
		public INetBridge_Mailbox NetBridgeMailbox;

		[Inject]
		public MailboxProxy MailboxProxy;
		
		[Inject]
		public ILockCmds LockCmds;

		[Inject]
		public MailboxSignals MailboxSignals;

		[Inject]
		public IDropCmds DropCmds;
		
		[Inject]
		public IResourceCmds ResourceCmds;

		[Inject]
		public DropCallDataFactory DropCallDataFactory;
		
		
		private int _messageId;

		private int _lockId;

		public CmdMailboxGetMessageAward() {
		}

		public ICommand Init(int messageId) {
			_messageId = messageId;
			return this;
		}

		public void execute() {
			var message = MailboxProxy.GetMessage(_messageId);
			if (message == null || !message.HasAward) {
				return;
			}
			// The lock id is kept on the instance so that OnGetAward releases the same lock.
			_lockId = LockCmds.Lock();
			NetBridgeMailbox.GetMessageAward(_messageId).addOnce(OnGetAward);
		}

		void OnGetAward( int messageId, List<ItemPoint> awards, bool removeMessage ) {
			LockCmds.Unlock(_lockId, true);
			
			var message = MailboxProxy.GetMessage(messageId);
			message.Awards = null;
			// The items shown and applied are the ones in the server answer, not those stored on
			// the message.
			DropCmds.Plus(DropCallDataFactory.Plus(DropPlusCallTypes.MoneyAward, awards));
			ResourceCmds.Process(awards, false, true);

			if (removeMessage) {
				MailboxProxy.RemoveMessage(messageId);
			}
			
			MailboxSignals.MessagesUpdate.dispatch();
		}
	}
}
