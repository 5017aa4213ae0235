/*
 * Sends a slot index as a byte and a box id as a short. The reply is a single cost item, decoded
 * by ItemUtils.fromBufferElement and passed to COMPLETE.
 */
using Brirerix.items;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.box
{
	public class SR_2105_BoxForceStartCraft: SocketRequest_Adv
	{
		/// <summary>
		/// Null until a reply has been read.
		/// </summary>
		private ItemPoint _cost;

		public Promise<ItemPoint> COMPLETE = new Promise<ItemPoint>();

		public SR_2105_BoxForceStartCraft(int slotIndex, int boxId) : base(2105) {
			_sendBuffer.WriteByte(slotIndex);
			_sendBuffer.WriteShort(boxId);
		}

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_cost);
		}
		
		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_cost = ItemUtils.fromBufferElement(receiveBuffer);
		}
	}
}
