/*
 * Decodes an incoming code 3236 message with the layout of 3235 (a clan id, then gid, state byte
 * and timestamp) and dispatches the clan id and state on COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3236_ClansStates_RemovedClb : SocketRequest_Callback
	{
		private int _clanId;
		private ClanUserState _state;
		public Signal<int, ClanUserState> COMPLETE = new Signal<int, ClanUserState>();

		public SR_3236_ClansStates_RemovedClb() : base(3236)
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
			// A new ClanUserState is built per message, so objects from earlier dispatches are not
			// overwritten.
			_state = new ClanUserState();
			_state.gid = receiveBuffer.ReadInt();
			_state.state = receiveBuffer.ReadByte();
			_state.timestamp = receiveBuffer.ReadInt();
		}

	}
}
