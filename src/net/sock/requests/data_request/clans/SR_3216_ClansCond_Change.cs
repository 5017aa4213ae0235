/*
 * Submits changed clan conditions under code 3216 and reports the boolean from the reply on
 * COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3216_ClansCond_Change : SocketRequest_Adv
	{
		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();

		public SR_3216_ClansCond_Change(ClanData_Conditions info) : base(3216)
		{
			// info.clanId leads the payload and the serialized conditions follow it. A null info
			// throws here, in the constructor.
			_sendBuffer.WriteInt(info.clanId);
			info.toBuffer(_sendBuffer);
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_isAccess);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_isAccess = receiveBuffer.ReadBoolean();
		}

	}
}
