/*
 * Decodes an incoming code 3226 message, a clan id followed by one ClanUserStatus_Transition, and
 * dispatches both on COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3226_ClansStatus_TransitionAddedClb : SocketRequest_Callback
	{
		private int _clanId;
		private ClanUserStatus_Transition _transition;
		public Signal<int, ClanUserStatus_Transition> COMPLETE = new Signal<int, ClanUserStatus_Transition>();

		public SR_3226_ClansStatus_TransitionAddedClb() : base(3226)
		{
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_clanId, _transition);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_clanId = receiveBuffer.ReadInt();
			_transition = new ClanUserStatus_Transition();
			// The wire order is initiatorGid, type as a single byte, targetGid, timestamp.
			// Requests 3230 to 3232 write the same order, so a transition received here can be
			// sent back field for field.
			_transition.initiatorGid = receiveBuffer.ReadInt();
			_transition.type = receiveBuffer.ReadByte();
			_transition.targetGid = receiveBuffer.ReadInt();
			_transition.timestamp = receiveBuffer.ReadInt();
		}

	}
}
