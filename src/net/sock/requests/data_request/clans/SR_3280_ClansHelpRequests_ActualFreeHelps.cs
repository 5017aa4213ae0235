/*
 * Sends no payload. It reads a count of free helps as a byte, then a timestamp and a lifetime as
 * ints, and sends all three to COMPLETE.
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
	///  Получить информацию о количестве оставшихся помощей в эти сутки
	/// </summary>
	public class SR_3280_ClansHelpRequests_ActualFreeHelps : global::Glib.socket.SocketRequest_Adv {
		public SR_3280_ClansHelpRequests_ActualFreeHelps() : base(3280) {
		}

		private int _freeHelps;
		private int _timestamp;
		private int _lifetime;
		public Promise<int, int, int> COMPLETE = new Promise<int, int, int>();
		protected override void _handleComplete() {
			base._handleComplete();
			// The order of the arguments matches the order of the reads, so listeners receive the
			// count first.
			COMPLETE.dispatch(_freeHelps, _timestamp, _lifetime);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			// The count is a single byte, so it cannot exceed 255, while the two ints after it use
			// full four-byte reads.
			_freeHelps = receiveBuffer.ReadByte();
			_timestamp = receiveBuffer.ReadInt();
			_lifetime = receiveBuffer.ReadInt();
			
		}

	}

}
