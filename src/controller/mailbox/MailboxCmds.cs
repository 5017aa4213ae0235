/*
 * Entry points for mailbox actions. Each resolves the matching command from the injector, passes
 * it the ids where it needs them and runs it at once.
 */
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.controller.mailbox {
	public class MailboxCmds {
		[Inject]
		public IInjector Injector;

		public MailboxCmds() {
		}

		public void LoadMessages()
		{
			Injector.GetInstance<CmdMailboxLoadMessages>().execute();
		}

		public void GetMessageAward(int messageId)
		{
			Injector.GetInstance<CmdMailboxGetMessageAward>().Init(messageId).execute();
		}

		public void ReadMessages(IEnumerable<int> messageIds)
		{
			Injector.GetInstance<CmdMailboxReadMessage>().Init(messageIds).execute();
		}

		public void ReadMessage(int messageId)
		{
			Injector.GetInstance<CmdMailboxReadMessage>().Init(messageId).execute();
		}
	}
}
