/*
 * Requests the users of one clan under code 3205. The constructor packs the clan id, _handle
 * decodes the reply into a fresh ClanData_Users, and _handleComplete passes that object to
 * COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3205_ClansGetUsers : SocketRequest_Adv
	{
		private ClanData_Users _userInfo;
		public Promise<ClanData_Users> COMPLETE = new Promise<ClanData_Users>();

		public SR_3205_ClansGetUsers(int clanId) : base(3205)
		{
			_sendBuffer.WriteInt(clanId);
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			// Dispatches null if _handle never ran before this.
			COMPLETE.dispatch(_userInfo);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_userInfo = new ClanData_Users();
			_userInfo.fromBuffer(receiveBuffer);
		}

	}
}
