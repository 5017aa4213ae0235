/*
 * Handles a pushed message made of a clan id and a request id, both sent to COMPLETE after
 * handling.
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
	///  Меня приняли в клан после отправки запроса
	/// </summary>
	public class SR_3260_ClansClientRequest_AcceptedClb : global::Glib.socket.SocketRequest_Callback {
		private int _clanId;
		private int _requestId;

		public Signal<int, int> COMPLETE = new Signal<int, int>();
		
		public SR_3260_ClansClientRequest_AcceptedClb() : base(3260) {
		}

		protected override void _handleComplete() {
			base._handleComplete();
			// Both are zero if no message was handled before completion.
			COMPLETE.dispatch(_clanId, _requestId);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			// The clan id comes first and the request id second. Both are plain ints, so reading
			// them in the wrong order would silently swap the values.
			_clanId = receiveBuffer.ReadInt();
			_requestId = receiveBuffer.ReadInt();
			
		}

	}

}
