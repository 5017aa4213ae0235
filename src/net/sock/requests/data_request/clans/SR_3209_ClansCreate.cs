/*
 * Creates a clan under code 3209. The single int in the reply is stored as _clanId and dispatched
 * on COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3209_ClansCreate : SocketRequest_Adv
	{
		private int _clanId;
		public Promise<int> COMPLETE = new Promise<int>();

		public SR_3209_ClansCreate(ClanData_Description description, ClanData_Conditions conditions) : base(3209)
		{
			description.toBuffer(_sendBuffer);
			// The flag is written before the optional block. With conditions null, the payload is
			// the description followed by false and nothing more.
			_sendBuffer.WriteBoolean(conditions != null);

			if (conditions != null)
				conditions.toBuffer(_sendBuffer);
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_clanId);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_clanId = receiveBuffer.ReadInt();
		}

	}
}
