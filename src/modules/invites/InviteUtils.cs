/*
 * Builds an InviteModel from a binary buffer, reading uid as int, id as short, timestamp as int,
 * state as byte, sender as int, then the receiver Pid, in that fixed order.
 */
using Brirerix.modules.invites.data;
using Brirerix.model.account;
namespace Brirerix.modules.invites
{
	public class InviteUtils
	{
		public static InviteModel fromBuffer(ByteArray buffer)
		{
			return new InviteModel()
			{
				uid =buffer.ReadInt(),
				id =buffer.ReadShort(),
				timestamp =buffer.ReadInt(),
				state =buffer.ReadByte(),
					
				sender =buffer.ReadInt(),
				receiver =Pid.fromBuffer(buffer)
			};
		}
		
	}
}
