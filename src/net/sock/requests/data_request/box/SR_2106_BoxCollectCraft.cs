/*
 * Sends a slot index as a byte and a box id as a short. The reply is decoded as a list of award
 * items, which COMPLETE receives.
 */
using Glib.socket;
using System.Collections.Generic;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.box
{
	public class SR_2106_BoxCollectCraft: SocketRequest_Adv
	{
		public Promise<List<ItemPoint>> COMPLETE = new Promise<List<ItemPoint>>();

		private List<ItemPoint> _awards;

		public SR_2106_BoxCollectCraft(int slotIndex, int boxId) : base(2106) {
			_sendBuffer.WriteByte(slotIndex);
			_sendBuffer.WriteShort(boxId);
		}

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_awards);
		}
		
		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			// Here the item count is read as a short, whereas the balancer award lists use a byte.
			_awards = ItemUtils.fromBufferToList(receiveBuffer.ReadShort(), receiveBuffer);
		}
	}
}
