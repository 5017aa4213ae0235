/*
 * Handles a pushed message carrying a clan id and a request id and sends both to COMPLETE.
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
	///  Удален запрос на помощь
	/// </summary>
	public class SR_3273_ClansHelpRequests_RemovedClb : global::Glib.socket.SocketRequest_Callback {
		private int _clanId;
		private int _requestId;

		public Signal<int, int> COMPLETE = new Signal<int, int>();
		
		public SR_3273_ClansHelpRequests_RemovedClb() : base(3273) {
		}

		protected override void _handleComplete() {
			base._handleComplete();
			// Both are zero if no message was handled before completion.
			COMPLETE.dispatch(_clanId, _requestId);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			// The clan id comes first, then the request id. Both are plain ints with no length
			// prefix.
			_clanId = receiveBuffer.ReadInt();
			_requestId = receiveBuffer.ReadInt();
			
		}

	}

}
