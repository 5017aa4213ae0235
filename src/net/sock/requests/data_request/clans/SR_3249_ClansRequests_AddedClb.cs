/*
 * Handles a pushed message and sends nothing, because the constructor writes no payload. _handle
 * reads a clan id and then three ints into a new ClanRequest, and _handleComplete sends the clan
 * id and that request to COMPLETE.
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
	///  Кто то отправил заявку
	/// </summary>
	public class SR_3249_ClansRequests_AddedClb : global::Glib.socket.SocketRequest_Callback {
		private int _clanId;
		private ClanRequest _request;

		public Signal<int, ClanRequest> COMPLETE = new Signal<int, ClanRequest>();
		
		public SR_3249_ClansRequests_AddedClb() : base(3249) {
		}

		protected override void _handleComplete() {
			base._handleComplete();
			// _request is null if no message was handled first.
			COMPLETE.dispatch(_clanId, _request);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_clanId = receiveBuffer.ReadInt();
			
			_request = new ClanRequest();
			// The three ints arrive as request id, gid and timestamp, in that order. The timestamp
			// is stored as a raw int with no conversion.
			_request.requestId = receiveBuffer.ReadInt();
			_request.gid = receiveBuffer.ReadInt();
			_request.timestamp = receiveBuffer.ReadInt();
			
		}

	}

}
