/*
 * Sends a request id and reads a flag. Only when the flag is true does it read a state byte and an
 * int lifetime, and it sends all three to COMPLETE.
 */
using org.osflash.signals;
using Brirerix;
using System.Net.Sockets;
using Brirerix.items;

using Brirerix.modules;

using Brirerix.modules.clan.data;

namespace Brirerix.net.sock.requests.data_request.clans
{
	/// <summary>
	///  Получить актуальное состояние запроса на помощь с указанным ид
	/// </summary>
	public class SR_3277_ClansHelpRequests_ActualRequest : global::Glib.socket.SocketRequest_Adv {
		public SR_3277_ClansHelpRequests_ActualRequest(int requestId) : base(3277) {
			_sendBuffer.WriteInt(requestId);
		}

		private bool _isAccess;
		private int _state;
		private int _lifetime;
		public Promise<bool, int, int> COMPLETE = new Promise<bool, int, int>();
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_isAccess, _state, _lifetime);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_isAccess = receiveBuffer.ReadBoolean();
			// When the flag is false, _state and _lifetime keep their default of zero, so a zero
			// lifetime alone does not show whether the request was found.
			if (_isAccess) {
				// The state byte comes before the lifetime int. Reversing the reads would misalign
				// both values.
				_state = receiveBuffer.ReadByte();
				_lifetime = receiveBuffer.ReadInt();
			}
			
		}

	}

}
