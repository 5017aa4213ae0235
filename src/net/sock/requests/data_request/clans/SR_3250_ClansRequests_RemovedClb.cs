/*
 * Handles a pushed message made of two ints, a clan id and then a request id. Both go to COMPLETE
 * unchanged once handling finishes.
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
	///  Кто то удалил заявку
	/// </summary>
	public class SR_3250_ClansRequests_RemovedClb : global::Glib.socket.SocketRequest_Callback {
		private int _clanId;
		private int _requestId;

		public Signal<int, int> COMPLETE = new Signal<int, int>();
		
		public SR_3250_ClansRequests_RemovedClb() : base(3250) {
		}

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_clanId, _requestId);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			// The clan id must be read before the request id. Both are fixed-size ints with no
			// length prefix, so the order alone identifies them.
			_clanId = receiveBuffer.ReadInt();
			_requestId = receiveBuffer.ReadInt();
			
		}

	}

}
