/*
 * Client state of one balancer, filled from a server buffer. It holds an id, an activity flag, a
 * state code with timestamps, an order of slots to load and, during awarding, a list of final
 * awards. The helpers answer questions about the current state: which items are still wanted, the
 * remaining respawn time, the first slot awaiting load and which final award is uncollected. They
 * return null, 0, -1 or false when the state or data doesn't apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brirerix.items;

namespace Brirerix.model.balancer
{
	public class BalancerModel
	{
		public int Gid;
		public bool Locked;
		public int Id;
		public bool IsActive;
		public int TimestampActivate;
		public BalancerStates State;
		public int TimestampState;
		/// <summary>
		/// -1 until FromBuffer reads a value.
		/// </summary>
		public int SkipId = -1;
		public int Time;
		public int AwardsCount;
		public BalancerOrder Order;
		
		public List<BalancerAward> FinalAwards = new List<BalancerAward> ();
		
		#region properties
		
		/// <summary>
		/// True only in the InAward state with at least one award.
		/// </summary>
		public bool HasFinalAwards{
			get {
				return this.State == BalancerStates.InAward && this.FinalAwards.Count > 0;
			}
		}
		
		/// <summary>
		/// Returns null unless the balancer is in the InOrder state. Targets of incomplete slots
		/// are keyed by item id, so each id appears once and a later slot's target replaces an
		/// earlier one. For example, incomplete slots targeting ids 7, 3 and 7 yield two entries,
		/// with id 7 coming from the third slot.
		/// </summary>
		public List<ItemPoint> GetWantedItems()
		{
			if (this.State != BalancerStates.InOrder) {
				return null;
			}
			
			var res = new List<ItemPoint> ();
			
			Dictionary<int, ItemPoint> dict = new Dictionary<int, ItemPoint>();
			
			int slotIndex = 0;

            foreach (var slot in Order.Slots)
            {
                slotIndex++;

                if (!slot.IsComplete)
                {
                    dict[slot.Target.id] = slot.Target;
                }
            }
			
			foreach (var value in dict.Keys)
			{
				res.Add (dict [value]);
			}
			
			return res;
		}
		
		/// <summary>
		/// Counts only during respawn. For example, with Time 300, TimestampState 1000 and current
		/// time 1120, it returns 180; at 1400 it is clamped to 0. Every other state returns 0.
		/// </summary>
		public int TimeRemain(int currentTIme)
		{
			if (this.IsInRespawn) {
				int rem = this.Time - (currentTIme - this.TimestampState);
				
				if (rem < 0) {
					rem = 0;
				}
				
				return rem;
			}
			
			return 0;
		}
		
		public List<ItemPoint> GetSlotAward(int slotIndex, ItemAwardUtils itemAwardUtils)
		{
            // Returns null when there is no order or the index is out of range; otherwise it
            // returns awards for the slot's target in the "balancer" context.
            var slot = Order == null ? null : Order.GetSlot(slotIndex);

            return slot != null ? itemAwardUtils.getAwards_byItem(Order.GetSlot(slotIndex).Target, "balancer") : null;
		}
		
		public BalancerAward GetFinalAward(int awardIndex)
		{
			// Bounds-checked: returns null for a negative or too-large index.
			return FinalAwards != null && awardIndex >= 0 && awardIndex < FinalAwards.Count ? FinalAwards[awardIndex] : null;
		}
		
		public int GetFirstSlotInOrder()
		{
			// Returns -1 outside the InOrder state, and also when no slot is waiting to load.
			if (Order == null || State != BalancerStates.InOrder) {
				return -1;
			}
			
			for (int i = 0; i < Order.Slots.Count; i++) {
				var slot = Order.Slots [i];
				
				if (slot.State == BalancerSlotStates.WAIT_LOAD && !slot.IsComplete) {
					return i;
				}
			}
			
			return -1;
		}
		
		public bool IsPossibleToLoadSlot(int index)
		{
			// Order.Slots is accessed only after the InOrder check passes, and FromBuffer always
			// sets Order for that state.
			return State == BalancerStates.InOrder && index >= 0 && index < Order.Slots.Count && !Order.GetSlot(index).IsComplete;
		}
		
		/// <summary>
		/// Maps server state codes to the enum. An unknown code throws, which aborts FromBuffer
		/// partway through the read.
		/// </summary>
		private static BalancerStates FromIntToState (int state)
		{
			switch (state) {
				case 0:
					return BalancerStates.WaitOrder;
				case 10:
					return BalancerStates.InOrder;
				case 30:
					return BalancerStates.WaitAward;
				case 31:
					return BalancerStates.InAward;
				case 40:
					return BalancerStates.RespWaitNewOrder;
				default:
					throw new Exception ("Unsupported balancer state " + state);
			}
		}
		
        public bool AllFinalAwardsCollected
        {
			get {
				// False outside the InAward state or when there are no final awards.
				return this.HasFinalAwards && this.FinalAwards.All (x => x.IsReceived);
			}
		}
		
		/// <summary>
		/// Index of the first award not yet received. Returns -1 when all have been received or the
		/// list is empty.
		/// </summary>
		public int NotCollectedFinalAwardIndex {
			get {
				if (this.FinalAwards != null) {
					int index = 0;
					foreach (var award in FinalAwards) {
						if (!award.IsReceived) {
							return index;
						}
						
						index++;
					}
				}
				
				return -1;
			}
		}
		
		public bool IsInRespawn
		{
			get {
				return this.State == BalancerStates.RespWaitNewOrder;
			}
		}
		
		public int SlotsLength
		{
			get {
				// Falls back to the final-award count when there is no order.
				return this.Order?.Slots.Count ?? FinalAwards.Count;
			}
		}
		
		public bool AllSlotsLoaded
		{
			get {
				// False without an order. An order with zero slots gives true.
				return this.Order?.Slots.All (x => x.State == BalancerSlotStates.LOADED) ?? false;
			}
		}
		
		#endregion
		
		/// <summary>
		/// Field reads must follow the stream order exactly. An inactive balancer reads only its id
		/// and flag, and every other field keeps its previous value.
		/// </summary>
		public void FromBuffer(ByteArray buffer)
		{
			this.Id = buffer.ReadShort ();
			this.IsActive = buffer.ReadBoolean ();
			
			if (this.IsActive) {
				this.TimestampActivate = buffer.ReadInt ();
				this.State = FromIntToState (buffer.ReadByte ());
				this.TimestampState = buffer.ReadInt ();
				this.Time = buffer.ReadInt ();
				this.SkipId = buffer.ReadShort ();
				
				this.AwardsCount = buffer.ReadShort ();
				
				// Only these three states carry an order; all others reset Order to null.
				if (this.State == BalancerStates.InOrder || this.State == BalancerStates.WaitAward || this.State == BalancerStates.InAward) {
					this.Order = BalancerOrder.FromBuffer (buffer);
				} else {
					this.Order = null;
				}
				
				// The award list is cleared and refilled only in the InAward state. In other
				// states it keeps its previous contents.
				if (this.State == BalancerStates.InAward) {
					this.FinalAwards.Clear ();
					
					// A byte gives the number of awards that follow.
					for (int i = buffer.ReadByte (); i > 0; i--) {
						this.FinalAwards.Add (BalancerAward.fromBuffer (buffer));
					}
				}
			}
		}
	}
}
