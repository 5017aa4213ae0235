/*
 * Decodes an incoming code 3228 message holding a clan id and one ClanUserStatus, and dispatches
 * both on COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3228_ClansStatus_StatusChangedClb : SocketRequest_Callback
	{
		private int _clanId;
		private ClanUserStatus _status;
		public Signal<int, ClanUserStatus> COMPLETE = new Signal<int, ClanUserStatus>();

		public SR_3228_ClansStatus_StatusChangedClb() : base(3228)
		{
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_clanId, _status);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_clanId = receiveBuffer.ReadInt();
			_status = new ClanUserStatus();
			// After the clan id the layout is gid int, status byte, timestamp int. A fresh
			// ClanUserStatus per message leaves objects dispatched earlier unchanged.
			_status.gid = receiveBuffer.ReadInt();
			_status.status = receiveBuffer.ReadByte();
			_status.timestamp = receiveBuffer.ReadInt();
		}

	}
}
