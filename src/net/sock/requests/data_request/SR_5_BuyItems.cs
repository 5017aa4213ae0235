/*
 * Request 5 sends a module id, a one-byte item count and each item's own serialisation, and keeps
 * the item list. On reply it dispatches that list together with the short diamond value read back.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_5_BuyItems : SocketRequest_Adv
	{
		private int _diamonds;
		private List<ItemPoint> _items;
		
		public Promise<List<ItemPoint>, int> COMPLETE = new Promise<List<ItemPoint>, int>();

		public SR_5_BuyItems (int moduleId, List<ItemPoint> items) : base (5)
		{
			this._sendBuffer.WriteInt (moduleId);
			this._sendBuffer.WriteByte (items.Count);
			this._items = items;
			foreach (ItemPoint item in items)
			{
				item.toBuffer(this._sendBuffer);
			}
		}

		protected override void _handleComplete ()
		{
			base._handleComplete ();
			// The dispatched items are the ones passed to the constructor, not items read from the
			// reply.
			this.COMPLETE.dispatch (this._items, this._diamonds);
		}

		protected override void _handle (ByteArray receiveBuffer)
		{
			base._handle (receiveBuffer);
			this._diamonds = receiveBuffer.ReadShort ();
		}
	}
}
