/*
 * A posting state that reads the base fields first and then one int terra id.
 */
namespace Brirerix.modules.posting.data
{
	public class PostingStateInfo_TerraOpen : PostingStateInfo
	{
		public int terra_id;

		public PostingStateInfo_TerraOpen()
		{
		}

		override public void fromBuffer(ByteArray buffer)
		{
			base.fromBuffer(buffer);
			terra_id = buffer.ReadInt();
		}
	}
}
