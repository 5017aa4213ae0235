/*
 * Fetches a clan's invite list under code 3208. The clan id is the only outgoing field, and
 * ClanData_Invites decodes the reply before COMPLETE dispatches it.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3208_ClansGetInvites : SocketRequest_Adv
	{
		private ClanData_Invites _info;
		public Promise<ClanData_Invites> COMPLETE = new Promise<ClanData_Invites>();

		public SR_3208_ClansGetInvites(int clanId) : base(3208)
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
			_info = new ClanData_Invites();
			// How many bytes are consumed is decided entirely by ClanData_Invites.fromBuffer.
			_info.fromBuffer(receiveBuffer);
		}

	}
}
