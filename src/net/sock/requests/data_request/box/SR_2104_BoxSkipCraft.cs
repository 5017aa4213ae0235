/*
 * Sends a slot index, a box id and a cost item. Reads an int time followed by a cost item, and
 * both are dispatched through COMPLETE.
 */
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.box
{
	public class SR_2104_BoxSkipCraft: SocketRequest_Adv
	{
		public Promise<int, ItemPoint> COMPLETE = new Promise<int, ItemPoint>();

		private int _time;
		private ItemPoint _cost;

		public SR_2104_BoxSkipCraft(int slotIndex, int boxId, ItemPoint cost) : base(2104) {
			_sendBuffer.WriteByte(slotIndex);
			_sendBuffer.WriteShort(boxId);
			// The cost is written last, after the slot and box. Calling toShortBuffer on it means
			// cost cannot be null here.
			cost.toShortBuffer(_sendBuffer);
		}

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_time, _cost);
		}
		
		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			_time = receiveBuffer.ReadInt();
			_cost = ItemUtils.fromBufferElement(receiveBuffer);
		}
	}
}
