/*
 * Code 3218 request with a clan id as its only field. COMPLETE receives the boolean that _handle
 * reads from the reply.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3218_ClansCond_RemoveSub : SocketRequest_Adv
	{
		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();

		public SR_3218_ClansCond_RemoveSub(int clanId) : base(3218)
		{
			_sendBuffer.WriteInt(clanId);
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			// Each instance has its own COMPLETE, so listeners attach to each request object
			// separately.
			COMPLETE.dispatch(_isAccess);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_isAccess = receiveBuffer.ReadBoolean();
		}

	}
}
