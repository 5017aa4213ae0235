/*
 * Singleton command that marks messages as read. Init replaces the stored id list with one id or
 * with a sequence. execute moves each known message from state 0 to 1 and tells the server. It
 * dispatches UnreadMessagesCountChange once if any message changed.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.locations;
using Brirerix.net.bridge;
using Brirerix.model.mailbox;
using Mivotix.Di;

namespace Brirerix.controller.mailbox {
	[Singleton]
	public class CmdMailboxReadMessage : ICommand {

		[Inject]
		public INetBridge_Mailbox NetBridgeMailbox;

		[Inject]
		public MailboxProxy MailboxProxy;

		[Inject]
		public MailboxSignals MailboxSignals;
		
		readonly List<int> _messageIds = new List<int>();

		public CmdMailboxReadMessage() {
		}

		public ICommand Init(IEnumerable<int> messageIds) {
			_messageIds.Clear();
			_messageIds.AddRange(messageIds);
			
			return this;
		}

		public ICommand Init(int messageId) {
			_messageIds.Clear();
			_messageIds.Add(messageId);

			return this;
		}
		
		public void execute() {
			bool messageChanged = false;

			foreach (int messageId in _messageIds) {
				MailboxMessageModel message = MailboxProxy.GetMessage(messageId);
				
				// Missing ids and messages not in state 0 are skipped, so a repeated id sends at
				// most one request.
				if (message != null && message.State == 0) {
					message.State = 1;
					NetBridgeMailbox.ReadMessage(messageId);
					messageChanged = true;
				}
			}
			
			if (messageChanged) {
				MailboxSignals.UnreadMessagesCountChange.dispatch();
			}
		}
	}
}
