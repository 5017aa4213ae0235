/*
 * Sends a slot index as a byte and a box id as a short, and reads a single boolean that COMPLETE
 * receives.
 */
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.box
{
	public class SR_2102_BoxStartCraft: SocketRequest_Adv
	{
		public Promise<bool> COMPLETE = new Promise<bool>();

		private bool _isAccess;
		
		public SR_2102_BoxStartCraft(int slotIndex, int boxId) : base(2102) {
			// This byte-then-short order is the same one SR_2103, SR_2104, SR_2105 and SR_2106
			// write.
			_sendBuffer.WriteByte(slotIndex);
			_sendBuffer.WriteShort(boxId);
		}

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_isAccess);
		}
		
		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			_isAccess = receiveBuffer.ReadBoolean();
		}
	}
}
