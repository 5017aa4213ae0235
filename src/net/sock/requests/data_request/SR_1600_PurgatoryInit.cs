/*
 * Decodes a short count and then that many PurgatoryItem entries through PurgatoryItem.fromBuffer.
 * The list is then dispatched through COMPLETE.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.modules.purgatory.model;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_1600_PurgatoryInit : SocketRequest_Adv
	{
		private List<PurgatoryItem> _items = new List<PurgatoryItem>();

		public Promise<List<PurgatoryItem>> COMPLETE = new Promise<List<PurgatoryItem>>();

		public SR_1600_PurgatoryInit() : base(1600)
		{
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_items);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			// The loop counts down from the short count, so a count of zero or less leaves _items
			// empty. Entries append to the list made with the object.
			int num = receiveBuffer.ReadShort();
			while (num > 0)
			{
				_items.Add(PurgatoryItem.fromBuffer(receiveBuffer));
				num--;
			}
		}
	}
}
