/*
 * Sends no payload. It reads a timestamp, a lifetime, a state byte and a presence flag, and only
 * when the flag is true reads an award block. All four values go to COMPLETE.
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
	///  Получить информацию об авктуальном состоянии сбора сердец в клане
	/// </summary>
	public class SR_3267_ClansHeartsActual : global::Glib.socket.SocketRequest_Adv {
		public SR_3267_ClansHeartsActual() : base(3267) {
		}

		private int _timestamp;
		private int _lifetime;
		private int _state;
		private ClanHeartsAward _awards;
		public Promise<int, int, int, ClanHeartsAward> COMPLETE = new Promise<int, int, int, ClanHeartsAward>();
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_timestamp, _lifetime, _state, _awards);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_timestamp = receiveBuffer.ReadInt();
			_lifetime = receiveBuffer.ReadInt();
			_state = receiveBuffer.ReadByte();
			// When this flag is false, _awards stays null and no more bytes are read, so listeners
			// must handle a null award.
			bool haveAwards = receiveBuffer.ReadBoolean();
			if (haveAwards) {
				_awards = new ClanHeartsAward();
				// The uid and the hearts are ints read in this order, just before the count byte
				// of the item list.
				_awards.uid = receiveBuffer.ReadInt();
				_awards.hearts = receiveBuffer.ReadInt();
				
				// C# evaluates arguments left to right, so the count byte is read from the buffer
				// before fromBufferToList consumes the items that follow it.
				_awards.awards = Brirerix.items.ItemUtils.fromBufferToList(receiveBuffer.ReadByte(), receiveBuffer);
				
			}
			
		}

	}

}
