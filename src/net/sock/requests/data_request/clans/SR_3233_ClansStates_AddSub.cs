/*
 * Sends a clan id under code 3233 and passes the boolean read from the reply to COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3233_ClansStates_AddSub : SocketRequest_Adv
	{
		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();

		public SR_3233_ClansStates_AddSub(int clanId) : base(3233)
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
			// This boolean is the whole parsed reply.
			_isAccess = receiveBuffer.ReadBoolean();
		}

	}
}
