/*
 * One slot of an order: state, timestamp, wanted item, position index, shelf and lock flag.
 * fromBuffer reads a state byte, a timestamp int and the item. fromBuffer2 reads only the item,
 * leaving state 0, which equals PartySlotStates.ORDER, and timestamp 0. index is not in the
 * buffer; PartyOrderInfo sets it.
 */
using Brirerix.items;

namespace Brirerix.modules.party.data
{
	
	public class PartySlotInfo
	{

		private int _state;
		public virtual int state
		{
			set
			{
				_state = value;
			}
			get
			{
				return _state;
			}
		}
		
		private int _timestamp;
		public virtual int timestamp
		{
			set
			{
				_timestamp = value;
			}
			get
			{
				return _timestamp;
			}
		}
		
		private ItemPoint _item;
		public virtual ItemPoint item
		{
			set
			{
				_item = value;
			}
			get
			{
				return _item;
			}
		}
		
		private int _index;
		public virtual int index
		{
			set
			{
				_index = value;
			}
			get
			{
				return _index;
			}
		}
		
		private int _shelf;
		public virtual int shelf
		{
			set
			{
				_shelf = value;
			}
			get
			{
				return _shelf;
			}
		}
		
		public bool locked;

		public virtual bool isComplete
		{
			get
			{
				return _state == PartySlotStates.COMPLETE;
			}
		}

		public static PartySlotInfo fromBuffer(ByteArray buffer)
		{
			return new PartySlotInfo
			{
				_state = buffer.ReadByte(),
				_timestamp = buffer.ReadInt(),
				_item = ItemUtils.fromBuffer(buffer)
			};
		}
		
		public static PartySlotInfo fromBuffer2(ByteArray buffer)
		{
			return new PartySlotInfo
			{
				_item = ItemUtils.fromBuffer(buffer)
			};
		}
		
	}
}
