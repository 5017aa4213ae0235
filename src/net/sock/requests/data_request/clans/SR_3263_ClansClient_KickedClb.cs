/*
 * Handles a pushed message that holds only a clan id, and sends it to COMPLETE after handling.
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
	///  Меня выкинули из клана
	/// </summary>
	public class SR_3263_ClansClient_KickedClb : global::Glib.socket.SocketRequest_Callback {
		private int _clanId;

		public Signal<int> COMPLETE = new Signal<int>();
		
		public SR_3263_ClansClient_KickedClb() : base(3263) {
		}

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_clanId);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			// A single int is the whole payload. If no message is handled, the value dispatched is
			// zero.
			_clanId = receiveBuffer.ReadInt();
			
		}

	}

}
