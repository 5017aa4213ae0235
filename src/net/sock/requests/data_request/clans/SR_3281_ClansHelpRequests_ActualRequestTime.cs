/*
 * Sends no payload and reads a single int time from the reply, which COMPLETE then receives.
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
	///  Полечить актуальное время жизни запроса
	/// </summary>
	public class SR_3281_ClansHelpRequests_ActualRequestTime : global::Glib.socket.SocketRequest_Adv {
		public SR_3281_ClansHelpRequests_ActualRequestTime() : base(3281) {
		}

		private int _time;
		public Promise<int> COMPLETE = new Promise<int>();
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_time);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			// This one int is the whole reply. If no reply was parsed, listeners get zero.
			_time = receiveBuffer.ReadInt();
			
		}

	}

}
