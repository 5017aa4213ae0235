
/*
 * Packs handler and message ids into one uid and splits it back: handler 3, message 42 give 30042.
 */
namespace Brirerix.modules.userMessages
{
	public class UserMessageUtils
	{
		public UserMessageUtils ()
		{
		}

		public static int messageUid (int handlerId, int messageId)
		{
			return (handlerId * 10000) + messageId;
		}

		public static int messageId (int messageUid)
		{
			return messageUid % 10000;
		}

		public static int handlerId (int messageUid)
		{
			return messageUid / 10000;
		}
	}
}
