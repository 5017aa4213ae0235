/*
 * Sends a clan id under code 3219 and forwards the one-boolean reply to COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3219_ClansUsers_AddSub : SocketRequest_Adv
	{
		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();

		public SR_3219_ClansUsers_AddSub(int clanId) : base(3219)
		{
			_sendBuffer.WriteInt(clanId);
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_isAccess);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			// _handle stores the value and _handleComplete dispatches it, so a listener sees it
			// only after both have run in that order.
			_isAccess = receiveBuffer.ReadBoolean();
		}

	}
}
