/*
 * Sends a clan id and a full transition under code 3230, and reports the boolean from the reply on
 * COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3230_ClansStatus_TransitionRemove : SocketRequest_Adv
	{
		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();

		public SR_3230_ClansStatus_TransitionRemove(int clanId, ClanUserStatus_Transition transition) : base(3230)
		{
			_sendBuffer.WriteInt(clanId);
			// Fields go out in the order 3226 and 3227 read them, so a transition received there
			// can be passed in unchanged. A null transition throws here.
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
