/*
 * Sends a slot index as a byte and a box id as a short, and reads back one int time for COMPLETE.
 */
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.box
{
	public class SR_2103_BoxActualCraft: SocketRequest_Adv
	{
		public Promise<int> COMPLETE = new Promise<int>();

		private int _time;

		public SR_2103_BoxActualCraft(int slotIndex, int boxId) : base(2103) {
			_sendBuffer.WriteByte(slotIndex);
			_sendBuffer.WriteShort(boxId);
		}

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_time);
		}
		
		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			// Stays 0 until a reply has been read.
			_time = receiveBuffer.ReadInt();
		}
	}
}
