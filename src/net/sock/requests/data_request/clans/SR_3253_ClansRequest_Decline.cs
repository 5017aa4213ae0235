/*
 * Sends a clan id and a request id to decline a join request, then passes the boolean from the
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
	///  Отклонить запрос на вступление
	/// </summary>
	public class SR_3253_ClansRequest_Decline : global::Glib.socket.SocketRequest_Adv {
		public SR_3253_ClansRequest_Decline(int clanId, int requestId) : base(3253) {
			// The clan id must precede the request id. Reversing the writes would make the message
			// name a different clan and request.
			_sendBuffer.WriteInt(clanId);
			_sendBuffer.WriteInt(requestId);
		}

		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();
		protected override void _handleComplete() {
			base._handleComplete();
			// This is false if the reply was never parsed.
			COMPLETE.dispatch(_isAccess);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_isAccess = receiveBuffer.ReadBoolean();
			
		}

	}

}
