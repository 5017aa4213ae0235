namespace Brirerix.modules.userMessages.data
{
	/// <summary>
	/// A user message the server holds for the player; its uid also carries the message id.
	/// </summary>
	public class UMStateInfo
	{
		public int messageUid;
		public int timestamp;

		public virtual int messageId
		{
			get { return UserMessageUtils.messageId(messageUid); }
		}

		public virtual void fromBuffer(ByteArray buffer)
		{
			messageUid = buffer.ReadInt();
			timestamp = buffer.ReadInt();
		}
	}
}
