/*
 * Groups three parameterless mailbox signals, each created once per instance and never reassigned.
 */
using org.osflash.signals;

namespace Brirerix.controller.mailbox
{
	public class MailboxSignals
	{
		public readonly Signal MessagesReceived = new Signal ();
		public readonly Signal MessagesUpdate = new Signal ();
		public readonly Signal UnreadMessagesCountChange = new Signal();
	}

}
