/*
 * Sends a clan id and a request id to accept a join request, then passes the one-boolean answer to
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
	///  Принять запрос на вступление
	/// </summary>
	public class SR_3252_ClansRequest_Accept : global::Glib.socket.SocketRequest_Adv {
		public SR_3252_ClansRequest_Accept(int clanId, int requestId) : base(3252) {
			// This uses the same two-int layout as the decline message. Only the number given to
			// the base constructor tells the two apart.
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
