/*
 * Decodes an incoming code 3221 message naming a clan and one of its users, then dispatches both
 * on a two-argument Signal.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3221_ClansUsers_AddedClb : SocketRequest_Callback
	{
		private int _clanId;
		private ClanUser _user;
		public Signal<int, ClanUser> COMPLETE = new Signal<int, ClanUser>();

		public SR_3221_ClansUsers_AddedClb() : base(3221)
		{
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_clanId, _user);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			// The read order is clan id, gid, timestamp, rank byte, index byte. It must match the
			// order the sender writes them, since these reads take no offset.
			_clanId = receiveBuffer.ReadInt();
			_user = new ClanUser();
			_user.gid = receiveBuffer.ReadInt();
			_user.timestamp = receiveBuffer.ReadInt();
			_user.rank = receiveBuffer.ReadByte();
			_user.index = receiveBuffer.ReadByte();
		}

	}
}
