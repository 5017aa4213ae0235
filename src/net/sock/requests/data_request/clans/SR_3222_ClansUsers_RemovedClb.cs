/*
 * Decodes an incoming code 3222 message of two ints, a clan id then a gid, and dispatches them in
 * that order on COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3222_ClansUsers_RemovedClb : SocketRequest_Callback
	{
		private int _clanId;
		private int _gid;
		public Signal<int, int> COMPLETE = new Signal<int, int>();

		public SR_3222_ClansUsers_RemovedClb() : base(3222)
		{
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_clanId, _gid);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_clanId = receiveBuffer.ReadInt();
			// Only the gid arrives here, and no ClanUser is built.
			_gid = receiveBuffer.ReadInt();
		}

	}
}
