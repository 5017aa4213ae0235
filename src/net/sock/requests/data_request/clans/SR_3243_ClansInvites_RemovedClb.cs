/*
 * Decodes an incoming code 3243 message of two ints, a clan id then an invite id, and dispatches
 * them in that order on COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3243_ClansInvites_RemovedClb : SocketRequest_Callback
	{
		private int _clanId;
		private int _inviteId;
		public Signal<int, int> COMPLETE = new Signal<int, int>();

		public SR_3243_ClansInvites_RemovedClb() : base(3243)
		{
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_clanId, _inviteId);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_clanId = receiveBuffer.ReadInt();
			// No ClanInvite is built here; only the id is kept.
			_inviteId = receiveBuffer.ReadInt();
		}

	}
}
