/*
 * Sends a clan id under code 3223 and resolves COMPLETE with the boolean the reply starts with.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3223_ClansJoin : SocketRequest_Adv
	{
		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();

		public SR_3223_ClansJoin(int clanId) : base(3223)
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
			// Exactly one boolean is consumed from the reply.
			_isAccess = receiveBuffer.ReadBoolean();
		}

	}
}
