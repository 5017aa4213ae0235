/*
 * A posting state that reads the base fields first and then one int message uid.
 */
namespace Brirerix.modules.posting.data
{
	public class PostingStateInfo_UserMessage : PostingStateInfo
	{
		public int messageUid;

		public PostingStateInfo_UserMessage()
		{
		}

		override public void fromBuffer(ByteArray buffer)
		{
			base.fromBuffer(buffer);
			messageUid = buffer.ReadInt();
		}
	}
}
