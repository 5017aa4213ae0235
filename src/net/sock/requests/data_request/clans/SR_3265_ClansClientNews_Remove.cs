/*
 * Sends a news id to delete a notice and passes the single boolean from the reply to COMPLETE.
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
	///  Удалить уведомление
	/// </summary>
	public class SR_3265_ClansClientNews_Remove : global::Glib.socket.SocketRequest_Adv {
		public SR_3265_ClansClientNews_Remove(int newsId) : base(3265) {
			// The only payload is this one int; no clan id is sent.
			_sendBuffer.WriteInt(newsId);
		}

		private bool _isAccess;
		public Promise<bool> COMPLETE = new Promise<bool>();
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_isAccess);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			// Nothing after this boolean is read from the reply.
			_isAccess = receiveBuffer.ReadBoolean();
			
		}

	}

}
