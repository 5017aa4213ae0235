/*
 * Sends a clan id plus one transition under code 3232, with the layout that 3230 and 3231 use, and
 * resolves COMPLETE with the boolean from the reply.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3232_ClansStatus_TransitionDecline : SocketRequest_Adv
	{
		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();

		public SR_3232_ClansStatus_TransitionDecline(int clanId, ClanUserStatus_Transition transition) : base(3232)
		{
			// The order is clan id, initiatorGid, type byte, targetGid, timestamp. Changing it
			// breaks the match with the transitions 3226 delivers.
			_sendBuffer.WriteInt(clanId);
			_sendBuffer.WriteInt(transition.initiatorGid);
			_sendBuffer.WriteByte(transition.type);
			_sendBuffer.WriteInt(transition.targetGid);
			_sendBuffer.WriteInt(transition.timestamp);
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
