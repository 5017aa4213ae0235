/*
 * Sends a clan id and a request id to withdraw a request, then passes the single boolean from the
 * reply to COMPLETE.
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
	///  Удалить запрос
	/// </summary>
	public class SR_3262_ClansClientRequest_Remove : global::Glib.socket.SocketRequest_Adv {
		public SR_3262_ClansClientRequest_Remove(int clanId, int requestId) : base(3262) {
			// The clan id must be written before the request id. The payload carries no field
			// markers.
			_sendBuffer.WriteInt(clanId);
			_sendBuffer.WriteInt(requestId);
		}

		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_isAccess);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			// This is the whole reply, one boolean.
			_isAccess = receiveBuffer.ReadBoolean();
			
		}

	}

}
