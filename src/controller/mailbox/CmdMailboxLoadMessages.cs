/*
 * Requests mailbox messages for the current language, sent as the lower-cased name of
 * LanguageProxy.Type. It adds the received list to MailboxProxy and dispatches MessagesReceived.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.model.mailbox;
using Brirerix.model.proxy;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.controller.mailbox {
	public class CmdMailboxLoadMessages : ICommand {

		[Inject]
		public INetBridge_Mailbox NetBridgeMailbox;

		[Inject]
		public MailboxProxy MailboxProxy;
		
		[Inject]
		public MailboxSignals MailboxSignals;
		
		[Inject]
		public LanguageProxy LanguageProxy;

		public CmdMailboxLoadMessages() {
		}

		public void execute() {
			var language = LanguageProxy.Type.ToString().ToLower();
			NetBridgeMailbox.GetMessages(language).addOnce(OnMessagesReceived);
		}

		/// <summary>
		/// Subscribed with addOnce, so it runs once for each request.
		/// </summary>
		void OnMessagesReceived( List<MailboxMessageModel> messages ) {
			MailboxProxy.AddMessages(messages);
			MailboxSignals.MessagesReceived.dispatch();
		}
	}
}
