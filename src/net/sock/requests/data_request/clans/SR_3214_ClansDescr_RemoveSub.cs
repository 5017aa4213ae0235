/*
 * Sends a clan id under code 3214 and passes the single boolean in the reply to COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3214_ClansDescr_RemoveSub : SocketRequest_Adv
	{
		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();

		public SR_3214_ClansDescr_RemoveSub(int clanId) : base(3214)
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
			// The boolean is parsed here and only dispatched later, in _handleComplete.
			_isAccess = receiveBuffer.ReadBoolean();
		}

	}
}
