/*
 * One party order: uid, level id, lifetime, slots, view and xp. Both buffer readers share a header
 * of int uid, short level id, int lifetime and byte slot count. The executed form reads full slots
 * followed by an xp int. The preview form reads item-only slots and leaves xp null. Each slot's
 * index is set to its position.
 */
using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.modules.party.data
{
	
	public class PartyOrderInfo
	{
		
		private int _uid;
		public virtual int uid
		{
			set
			{
				_uid = value;
			}
			get
			{
				return _uid;
			}
		}
		
		private int _levelId;
		public virtual int levelId
		{
			set
			{
				_levelId = value;
			}
			get
			{
				return _levelId;
			}
		}
		
		private int _lifetime;
		public virtual int lifetime
		{
			set
			{
				_lifetime = value;
			}
			get
			{
				return _lifetime;
			}
		}
		
		private List<PartySlotInfo> _slots = new List<PartySlotInfo>();
		public virtual List<PartySlotInfo> slots
		{
			set
			{
				_slots = value;
			}
			get
			{
				return _slots;
			}
		}
		
		public virtual int slotsCount
		{
			get
			{
				return _slots.Count;
			}
		}

		private PartyViewModel _view;
		public virtual PartyViewModel view
		{
			set
			{
				_view = value;
			}
			get
			{
				return _view;
			}
		}
		
		public virtual List<ItemPoint> previewItems
		{
			get
			{
				List<ItemPoint> items = new List<ItemPoint>();
				if (_slots != null)
				{
					for (int i = 0; i < _slots.Count; i++)
					{
						PartySlotInfo info = _slots[i];
						items.Add(info.item);
					}
				}
				// Collects every slot's item in slot order and passes the list to
				// ItemUtils.concatItems.
				return (items != null) ? ItemUtils.concatItems(items) : items;
			}
		}
		
		private ItemPoint _xp;
		public virtual ItemPoint xp
		{
			get
			{
				return _xp;
			}
		}
		
		public virtual int xp_count
		{
			get
			{
				// Preview orders never read xp, so they report 0.
				return _xp != null ? _xp.count : 0;
			}
		}

		virtual public string toString()
		{
			return "[POI: uid=" + _uid + " level=" + _levelId + " slots=" + _slots + "]";
		}
		
		public static PartyOrderInfo fromBuffer_executed(ByteArray buffer)
		{
			PartyOrderInfo info = new PartyOrderInfo();
			info._uid = buffer.ReadInt();
			info._levelId = buffer.ReadShort();
			info._lifetime = buffer.ReadInt();
			// The slot count is a single byte read before the slots.
			int n = buffer.ReadByte();
			int i = 0;
			while (n > 0)
			{
				PartySlotInfo slot = PartySlotInfo.fromBuffer(buffer);
				slot.index = i;
				info._slots.Add(slot);
				n--;
				i++;
			}
			info._xp = ItemUtils.xp(buffer.ReadInt());
			return info;
		}
		
		public static PartyOrderInfo fromBuffer_preview(ByteArray buffer)
		{
			PartyOrderInfo info = new PartyOrderInfo();
			info._uid = buffer.ReadInt();
			info._levelId = buffer.ReadShort();
			info._lifetime = buffer.ReadInt();
			int n = buffer.ReadByte();
			int i = 0;
			while (n > 0)
			{
				PartySlotInfo slot = PartySlotInfo.fromBuffer2(buffer);
				slot.index = i;
				info._slots.Add(slot);
				n--;
				i++;
			}
			return info;
		}
		
		public virtual int getCompletedSlots()
		{
			int num = 0;
			for (int i = 0; i < slots.Count; i++)
			{
				PartySlotInfo slot = slots[i];
				if (slot.state == PartySlotStates.COMPLETE) num++;
			}
			
			return num;
		}
		
		virtual public PartySlotInfo getSlot(int slotIndex)
		{
			// An index outside the list makes the indexer throw ArgumentOutOfRangeException.
			return slots[slotIndex];
		}
	}

}
