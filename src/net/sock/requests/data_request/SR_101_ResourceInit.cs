/*
 * Request 101 writes nothing to the send buffer itself. _handle parses the reply as an
 * unsigned-short level, a counted list of items and an optional trailing list, and _handleComplete
 * dispatches all three through COMPLETE in that order.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_101_ResourceInit : SocketRequest_Adv
	{
		private int _level;
		private List<ItemPoint> _items;
		private List<ItemPoint> _useable;
		
		public Promise<int, List<ItemPoint>, List<ItemPoint>> COMPLETE = new Promise<int, List<ItemPoint>, List<ItemPoint>>();

		public SR_101_ResourceInit() : base(101)
		{
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			this.COMPLETE.dispatch(this._level, this._items, this._useable);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			this._level = receiveBuffer.ReadUnsignedShort ();
			this._items = new List<ItemPoint>();
			for(int i = receiveBuffer.ReadUnsignedShort (); i>0; i--)
			{
				this._items.Add (ItemUtils.fromBuffer (receiveBuffer));
			}
			// The trailing list is read only if at least two bytes remain for its signed count;
			// otherwise _useable stays null when dispatched.
			if(receiveBuffer.BytesAvailable >= 2)
			{
				this._useable = ItemUtils.fromBufferToList(receiveBuffer.ReadShort(), receiveBuffer);
			}
		}
	}
}
