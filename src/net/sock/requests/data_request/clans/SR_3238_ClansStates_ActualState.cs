/*
 * Sends a clan id with a full ClanUserState under code 3238, and dispatches the boolean and int
 * from the reply together on COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3238_ClansStates_ActualState : SocketRequest_Adv
	{
		private bool _isAccess;
		private int _time;
		public Promise<bool, int> COMPLETE = new Promise<bool, int>();

		public SR_3238_ClansStates_ActualState(int clanId, ClanUserState state) : base(3238)
		{
			_sendBuffer.WriteInt(clanId);
			_sendBuffer.WriteInt(state.gid);
			_sendBuffer.WriteByte(state.state);
			_sendBuffer.WriteInt(state.timestamp);
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_isAccess, _time);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			// The boolean comes first, then the int stored as _time. Both come from the same reply
			// and reach listeners in one two-argument dispatch.
			_isAccess = receiveBuffer.ReadBoolean();
			_time = receiveBuffer.ReadInt();
		}

	}
}
