/*
 * Asks under code 3229 to set a target user's status in a clan, and reports the boolean from the
 * reply on COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3229_ClansStatus_Set : SocketRequest_Adv
	{
		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();

		public SR_3229_ClansStatus_Set(int clanId, int targetGid, int targetStatus) : base(3229)
		{
			_sendBuffer.WriteInt(clanId);
			_sendBuffer.WriteInt(targetGid);
			// targetStatus is taken as an int but written with WriteByte, matching the byte-sized
			// status that 3228 reads.
			_sendBuffer.WriteByte(targetStatus);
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
