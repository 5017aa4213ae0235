/*
 * Sends a changed clan description under code 3212 and reports the boolean answer on COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3212_ClansDescr_Change : SocketRequest_Adv
	{
		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();

		public SR_3212_ClansDescr_Change(ClanData_Description info) : base(3212)
		{
			// The clan id goes first, written separately from whatever toBuffer writes after it.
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
