/*
 * Sends a clan id and a full ClanUserState under code 3239, and resolves COMPLETE with the boolean
 * from the reply.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3239_ClansStates_RemoveState : SocketRequest_Adv
	{
		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();

		public SR_3239_ClansStates_RemoveState(int clanId, ClanUserState state) : base(3239)
		{
			_sendBuffer.WriteInt(clanId);
			// The state is serialized field by field in the order 3235 reads it: gid, state byte,
			// timestamp. A null state throws here.
			_sendBuffer.WriteInt(state.gid);
			_sendBuffer.WriteByte(state.state);
			_sendBuffer.WriteInt(state.timestamp);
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
