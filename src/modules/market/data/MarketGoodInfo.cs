/*
 * Describes one good offered in a market slot: its slot record, the item, its cost and a view id,
 * all read from a network buffer.
 */
using Brirerix.items;

namespace Brirerix.modules.market.data
{
	public class MarketGoodInfo
	{
		private MarketSlotItem _slot;
		private ItemPoint _item;
		private ItemPoint _cost;
		private int _viewId;

		public virtual ItemPoint item {
			get{ return _item; }
			set{ _item = value; }
		}

		public virtual ItemPoint cost {
			get{ return _cost; }
			set{ _cost = value; }
		}

		public virtual MarketSlotItem slot {
			get{ return _slot; }
			set{ _slot = value; }
		}

		public virtual int viewId { get { return _viewId; } }
		public MarketGoodInfo ()
		{
		}

		/// <summary>
		/// Reads the slot record, the item, the cost and then a short view id, in that fixed order,
		/// advancing the buffer past each.
		/// </summary>
		public virtual void fromBuffer (ByteArray buffer)
		{
			_slot = MarketSlotItem.fromBuffer(buffer);
			_item = ItemUtils.fromBuffer(buffer);
			_cost = ItemUtils.fromBuffer(buffer);
			_viewId = buffer.ReadShort ();
		}
	}
}
