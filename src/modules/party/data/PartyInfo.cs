/*
 * Holds a snapshot of one player's party: access flag, state, timestamps, a preview or target
 * order and awards. Helpers summarise slot completion and split slots into three shelves.
 * fromBuffer reads the access flag first, and only with access does it read activation time, state
 * byte and state timestamp, then the data for that state. inOrder is true for both IN_ORDER and
 * IN_AWARD.
 */
using System;
using System.Collections.Generic;
using Brirerix;
using Brirerix.items;
using model.brirerix.modules.stateMachine;
using Brirerix.modules.party.states;

namespace Brirerix.modules.party.data
{
	
	public class PartyInfo : IStateIntHolder, IAccessableInfo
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
		
		public virtual bool inOrder
		{
			get
			{
				return (_state == PartyStates.IN_ORDER || _state == PartyStates.IN_AWARD);
			}
		}
		
		private bool _isAccess;
		public virtual bool isAccess
		{
			set
			{
				_isAccess = value;
			}
			get
			{
				return _isAccess;
			}
		}
		
		/////
		
		private PartyOrderInfo _previewOrder;
		public virtual PartyOrderInfo previewOrder
		{
			set
			{
				_previewOrder = value;
			}
			get
			{
				return _previewOrder;
			}
		}
		
		/////
		
		public int timestampActivate;
		
		/////

		public int timestampState;
		
		public int time;

		public PartyOrderInfo targetOrder;
		public int timeDelta;
		public int skip_id = -1;
		public List<ItemPoint> awards;

		public virtual float fullPercent
		{
			get
			{
				if (targetOrder != null)
				{
					int count = 0;
					int n = targetOrder.slots.Count;
					for (int i = 0; i < targetOrder.slots.Count; i++)
					{
						PartySlotInfo slot = targetOrder.slots[i];
						if (slot.state == PartySlotStates.COMPLETE) count++;
					}
					// Fraction of completed slots, e.g. 2 of 4 gives 0.5; an empty slot list gives
					// 0.
					return n != 0 ? (float) count / n : 0;
				}
				return 0;
			}
		}
		
		/// <summary>
		/// A missing order gives false, while an order with no slots gives true.
		/// </summary>
		public virtual bool isAllSlotsCompleted()
		{
			if (targetOrder != null)
			{
				for (int i = 0; i < targetOrder.slots.Count; i++)
				{
					PartySlotInfo slot = targetOrder.slots[i];
					if (slot.state != PartySlotStates.COMPLETE) return false;
				}
				return true;
			}
			return false;
		}
		
		public static PartyInfo fromBuffer(ByteArray buffer)
		{
			PartyInfo info = new PartyInfo();
			info.isAccess = buffer.ReadBoolean();
			if (info.isAccess)
			{
				info.timestampActivate = buffer.ReadInt();
				info._state = buffer.ReadByte();
				info.timestampState = buffer.ReadInt();
				switch (info._state)
				{
					// State byte 2 has no PartyStates constant; it is stored as RESPAWN_1 with its
					// timestamp cleared and reads the same payload.
					case 2:
						info._state = PartyStates.RESPAWN_1;
						info.timestampState = 0;
						info.time = buffer.ReadInt();
						info.skip_id = buffer.ReadShort();
						info._previewOrder = PartyOrderInfo.fromBuffer_preview(buffer);
						break;
					case PartyStates.RESPAWN_1:
						info.time = buffer.ReadInt();
						info.skip_id = buffer.ReadShort();
						info._previewOrder = PartyOrderInfo.fromBuffer_preview(buffer);
						break;
					case PartyStates.IN_ORDER:
						info.targetOrder = PartyOrderInfo.fromBuffer_executed(buffer);
						break;
					// IN_AWARD adds a time delta and an award list whose length is read as a short
					// first; other states read nothing more.
					case PartyStates.IN_AWARD:
						info.targetOrder = PartyOrderInfo.fromBuffer_executed(buffer);
						info.timeDelta = buffer.ReadInt();
						info.awards = ItemUtils.fromBufferToList(buffer.ReadShort(), buffer);
						break;
				}
			}
			return info;
		}
		
		/// <summary>
		/// True only when every slot is still in ORDER; a missing order gives false.
		/// </summary>
		public virtual bool isAllSlotsEmpty()
		{
			if (targetOrder != null)
			{
				for (int i = 0; i < targetOrder.slots.Count; i++)
				{
					PartySlotInfo slot = targetOrder.slots[i];
					if (slot.state != PartySlotStates.ORDER) return false;
				}
				return true;
			}
			return false;
		}
		
		public virtual List<IntPoint> getShelfDataIndexes()
		{
			List<PartySlotInfo> slots = targetOrder.slots;
			// Slots split into three inclusive ranges, extras going to the last shelves: 7 slots
			// give (0,1),(2,3),(4,6) and 8 give (0,1),(2,4),(5,7); targetOrder must be set.
			int n = (int) Math.Floor((double) (slots.Count / 3));
			int m = slots.Count - n * 3;
			List<IntPoint> shelfs = new List<IntPoint>();
			int start = 0;
			int end = 0;
			for (int j = 0; j < 3; j++)
			{
				start = end;
				end = start + n;
				if (m > 1 && j == 1) end++;
				if (m > 0 && j == 2) end++;
				shelfs.Add(new IntPoint(start, end - 1));
			}
			return shelfs;
		}
		
		public virtual List<ItemPoint> getWantedItems()
		{
			List<ItemPoint> items = new List<ItemPoint>();
			// Deduplicates by item id, keeping the first unfinished slot's item as is rather than
			// summing counts.
			Dictionary<int, ItemPoint> cache = new Dictionary<int, ItemPoint>();
			if (targetOrder != null)
			{
				for (int i = 0; i < targetOrder.slots.Count; i++)
				{
					PartySlotInfo slot = targetOrder.slots[i];
					if (slot.state != PartySlotStates.COMPLETE && !cache.ContainsKey(slot.item.id))
					{
						cache[slot.item.id] = slot.item;
						items.Add(slot.item);
					}
				}
			}
			return items;
		}

	}
}
