/*
 * Requests the status data of one clan's players under code 3206. _handle decodes the reply with
 * ClanData_UserStatus.fromBuffer, and the resulting object is dispatched on COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3206_ClansGetPlayersStatus : SocketRequest_Adv
	{
		private ClanData_UserStatus _info;
		public Promise<ClanData_UserStatus> COMPLETE = new Promise<ClanData_UserStatus>();

		public SR_3206_ClansGetPlayersStatus(int clanId) : base(3206)
		{
			_sendBuffer.WriteInt(clanId);
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_info);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			// A new object is built per reply, so listeners holding an earlier one keep their own
			// data.
			_info = new ClanData_UserStatus();
			_info.fromBuffer(receiveBuffer);
		}

	}
}
