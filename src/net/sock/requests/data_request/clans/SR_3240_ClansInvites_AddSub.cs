/*
 * Sends a clan id under code 3240 and reports the single boolean in the reply on COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3240_ClansInvites_AddSub : SocketRequest_Adv
	{
		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();

		public SR_3240_ClansInvites_AddSub(int clanId) : base(3240)
		{
			_sendBuffer.WriteInt(clanId);
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_isAccess);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			// Only the first boolean is read from the reply.
			_isAccess = receiveBuffer.ReadBoolean();
		}

	}
}
