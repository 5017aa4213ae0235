/*
 * Asks under code 3237 to set one user's state in a clan, and reports the boolean from the reply
 * on COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3237_ClansStates_SetState : SocketRequest_Adv
	{
		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();

		public SR_3237_ClansStates_SetState(int clanId, int gid, int state) : base(3237)
		{
			_sendBuffer.WriteInt(clanId);
			_sendBuffer.WriteInt(gid);
			// state arrives as an int but is written as a single byte, the same width that
			// ClanUserState.state is read with on incoming messages.
			_sendBuffer.WriteByte(state);
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_isAccess);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_isAccess = receiveBuffer.ReadBoolean();
		}

	}
}
