/*
 * Decodes an incoming code 3227 message with the same layout as 3226, a clan id then one
 * transition, and dispatches both on COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3227_ClansStatus_TransitionRemovedClb : SocketRequest_Callback
	{
		private int _clanId;
		private ClanUserStatus_Transition _transition;
		public Signal<int, ClanUserStatus_Transition> COMPLETE = new Signal<int, ClanUserStatus_Transition>();

		public SR_3227_ClansStatus_TransitionRemovedClb() : base(3227)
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
			_transition.initiatorGid = receiveBuffer.ReadInt();
			// type is the only byte-sized field and the three around it are ints, so reading type
			// with ReadInt would misalign targetGid and timestamp.
			_transition.type = receiveBuffer.ReadByte();
			_transition.targetGid = receiveBuffer.ReadInt();
			_transition.timestamp = receiveBuffer.ReadInt();
		}

	}
}
