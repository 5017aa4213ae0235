/*
 * Holds a market's runtime state: the access flag, the activation and state timestamps, the slot
 * models and the goods on offer. Lookups scan the lists in order, skip null entries and return the
 * first match or null.
 */
using model.brirerix.modules.stateMachine;
using Brirerix.modules.market.slots;
using System.Collections.Generic;
using Brirerix.confs;

namespace Brirerix.modules.market.data
{
	public class MarketInitInfo : IStateIntHolder, IAccessableInfo
	{
		private bool _isAccess;
		private int _timestampActivate;
		private int _state;
		private int _timestampState;
		private List<Slot_Base> _slots = new List<Slot_Base>();
		private int _timeId = -1;
		private List<MarketGoodInfo> _goods = new List<MarketGoodInfo>();

		public virtual bool isAccess { get { return _isAccess; } set{_isAccess = value; } }
		public virtual int timestampActivate { get { return _timestampActivate; } set{ _timestampActivate = value; } }
		public virtual int state { get { return _state; } set{ _state = value; } }
		public virtual int timestampState { get { return _timestampState; } set{ _timestampState = value; } }
		public virtual List<Slot_Base> slots { get { return _slots; } set{ _slots = value; } }
		public virtual List<MarketGoodInfo> goods { get { return _goods; } set{ _goods = value; } }
		public virtual int timeId { get { return _timeId; } set{ _timeId = value; } }
		
		public MarketInitInfo ()
		{
		}

		public virtual Slot_Base getSlot(int slot_id)
		{
			// A null slot list returns null instead of throwing.
			if(_slots == null)
				return null;
			for(int i = 0; i < _slots.Count; i ++) 
			{
				Slot_Base slot = _slots[i];
				if(slot != null && slot.id == slot_id)
					return slot;
			}
			return null;
		}

		/// <summary>
		/// Goods are matched through their slot record's slotId, not through the slot model's id.
		/// </summary>
		public virtual MarketGoodInfo getGoodBySlot(int slot_id)
		{
			if(_goods == null)
				return null;
			for(int i = 0; i < _goods.Count; i ++) 
			{
				MarketGoodInfo good = _goods[i];
				if(good != null && good.slot != null && good.slot.slotId == slot_id)
					return good;
			}
			return null;
		}

		/// <summary>
		/// With a null goods list the good is dropped without notice.
		/// </summary>
		public virtual void addGood(MarketGoodInfo good)
		{
			if(_goods == null)
				return;
			_goods.Add(good);
		}

		/// <summary>
		/// Only slots before the target in list order are considered. If slot_id is not in the
		/// list, every slot is checked. For example, with slots [1 closed and openable, 2], asking
		/// about 2 gives true and asking about 1 gives false.
		/// </summary>
		public virtual bool hasPrevCanOpenSlot(int slot_id)
		{
			for(int i = 0; i < _slots.Count; i ++) 
			{
				Slot_Base s = _slots[i];
				if(s.id == slot_id)
					return false;
				if(s != null && !s.isOpen && s.canOpen)
					return true;
			}
			return false;
		}
	}
}
