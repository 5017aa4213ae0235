/*
 * Decodes an incoming code 3242 message carrying a clan id and one ClanInvite, and dispatches both
 * on COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3242_ClansInvites_AddedClb : SocketRequest_Callback
	{
		private int _clanId;
		private ClanInvite _invite;
		public Signal<int, ClanInvite> COMPLETE = new Signal<int, ClanInvite>();

		public SR_3242_ClansInvites_AddedClb() : base(3242)
		{
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_clanId, _invite);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_clanId = receiveBuffer.ReadInt();
			// All four fields are ints, read in the order clan id, inviteId, gid, timestamp. 3243
			// carries just the inviteId int, not the whole invite.
			_invite = new ClanInvite();
			_invite.inviteId = receiveBuffer.ReadInt();
			_invite.gid = receiveBuffer.ReadInt();
			_invite.timestamp = receiveBuffer.ReadInt();
		}

	}
}
