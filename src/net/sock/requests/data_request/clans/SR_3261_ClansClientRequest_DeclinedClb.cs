/*
 * Handles a pushed message with a clan id and a request id and sends them to COMPLETE.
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
	///  Меня отклонили в клан после отправки запроса
	/// </summary>
	public class SR_3261_ClansClientRequest_DeclinedClb : global::Glib.socket.SocketRequest_Callback {
		private int _clanId;
		private int _requestId;

		public Signal<int, int> COMPLETE = new Signal<int, int>();
		
		public SR_3261_ClansClientRequest_DeclinedClb() : base(3261) {
		}

		protected override void _handleComplete() {
			base._handleComplete();
			// The values go to listeners exactly as read, with no checking of the ids.
			COMPLETE.dispatch(_clanId, _requestId);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			// This has the same two-int layout as the accepted message. Only the number given to
			// the base constructor differs.
			_clanId = receiveBuffer.ReadInt();
			_requestId = receiveBuffer.ReadInt();
			
		}

	}

}
