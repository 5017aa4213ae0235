/*
 * Request 7 sends one item and reads a short-counted list of award items from the reply, which
 * _handleComplete dispatches through COMPLETE.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_7_SellElements : SocketRequest_Adv
	{
		private List<ItemPoint> _awards;
		
		public Promise<List<ItemPoint>> COMPLETE = new Promise<List<ItemPoint>>();

		public SR_7_SellElements (ItemPoint item) : base (7)
		{
			item.toBuffer(this._sendBuffer);
		}

		protected override void _handleComplete ()
		{
			base._handleComplete ();
			COMPLETE.dispatch (this._awards);
		}

		protected override void _handle (ByteArray receiveBuffer)
		{
			base._handle (receiveBuffer);
			// The short count is read first and passed to ItemUtils together with the same buffer,
			// so the item data must follow it directly.
			this._awards = ItemUtils.fromBufferToList (receiveBuffer.ReadShort(), receiveBuffer);
		}
	}
}
