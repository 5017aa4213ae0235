/*
 * Handles a pushed message with a clan id, a request id and a new state, and sends all three to
 * COMPLETE.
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
	///  Изменлось состояние запроса на помощь
	/// </summary>
	public class SR_3274_ClansHelpRequests_StateChangedClb : global::Glib.socket.SocketRequest_Callback {
		private int _clanId;
		private int _requestId;
		private int _state;

		public Signal<int, int, int> COMPLETE = new Signal<int, int, int>();
		
		public SR_3274_ClansHelpRequests_StateChangedClb() : base(3274) {
		}

		protected override void _handleComplete() {
			base._handleComplete();
			// The order of the arguments matches the order of the reads.
			COMPLETE.dispatch(_clanId, _requestId, _state);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_clanId = receiveBuffer.ReadInt();
			_requestId = receiveBuffer.ReadInt();
			// The state is a single byte widened to an int, so listeners see values from 0 to 255
			// if ReadByte is unsigned. The two ids before it are full ints.
			_state = receiveBuffer.ReadByte();
			
		}

	}

}
