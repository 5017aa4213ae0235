/*
 * Decodes an incoming code 3235 message, a clan id and one ClanUserState, and dispatches both on
 * COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3235_ClansStates_AddedClb : SocketRequest_Callback
	{
		private int _clanId;
		private ClanUserState _state;
		public Signal<int, ClanUserState> COMPLETE = new Signal<int, ClanUserState>();

		public SR_3235_ClansStates_AddedClb() : base(3235)
		{
		}

		override protected void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_clanId, _state);
		}

		override protected void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_clanId = receiveBuffer.ReadInt();
			_state = new ClanUserState();
			// After the clan id come gid int, state byte, timestamp int, the same order in which
			// 3238 and 3239 write a ClanUserState.
			_state.gid = receiveBuffer.ReadInt();
			_state.state = receiveBuffer.ReadByte();
			_state.timestamp = receiveBuffer.ReadInt();
		}

	}
}
