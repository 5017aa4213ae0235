/*
 * Same request shape, for code 3207. One clan id goes out, and the reply is parsed into a
 * ClanData_UserState that COMPLETE receives once _handleComplete runs.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3207_ClansGetPlayersState : SocketRequest_Adv
	{
		private ClanData_UserState _info;
		public Promise<ClanData_UserState> COMPLETE = new Promise<ClanData_UserState>();

		public SR_3207_ClansGetPlayersState(int clanId) : base(3207)
		{
			_sendBuffer.WriteInt(clanId);
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			// _handle must have parsed the reply first, or listeners get null.
			COMPLETE.dispatch(_info);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_info = new ClanData_UserState();
			_info.fromBuffer(receiveBuffer);
		}

	}
}
