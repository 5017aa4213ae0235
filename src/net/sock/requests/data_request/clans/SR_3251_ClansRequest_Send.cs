/*
 * Sends a clan id and reads a success flag. The reply also carries a request id only when that
 * flag is true, and COMPLETE receives the id together with the flag.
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
	///  Отправить запрос на вступление в клан
	/// </summary>
	public class SR_3251_ClansRequest_Send : global::Glib.socket.SocketRequest_Adv {
		public SR_3251_ClansRequest_Send(int clanId) : base(3251) {
			_sendBuffer.WriteInt(clanId);
		}

		private bool _isAccess;
		public Promise<bool, int> COMPLETE = new Promise<bool, int>();
		/// <summary>
		/// Listeners get -1 here whenever the flag is false, because the id is then never read.
		/// </summary>
		private int _requestId = -1;
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_isAccess, _requestId);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_isAccess = receiveBuffer.ReadBoolean();
			// The request id is read only after a true flag, which mirrors the reply's layout.
			if (_isAccess) {
				_requestId = receiveBuffer.ReadInt();
			}
			
		}

	}

}
