/*
 * An order of balancer slots read from a buffer, with slot lookup, completion checks and a merged
 * list of needed items.
 */
using System.Collections.Generic;
using Brirerix.items;
using System.Linq;

namespace Brirerix.model.balancer
{
	public class BalancerOrder
	{
		public int ViewId;
		
		public List<BalancerSlot> Slots = new List<BalancerSlot> ();
		
		#region properties
		
		public bool IsCompleted {
			get {
				// True for an order that has no slots.
				return Slots.All (x => x.IsComplete);
			}
		}
		
		public List<ItemPoint> NeedItems {
			get {
				var items = Slots.Select (x => x.Target);
				
				// Every slot's target is passed on, including the targets of slots already loaded.
				return ItemUtils.concatItems (items);
			}
		}
		
		#endregion
		
		public virtual BalancerSlot GetSlot(int slotIndex)
		{
			// Returns null for an out-of-range index instead of throwing.
			return slotIndex >= 0 && slotIndex < Slots.Count ? Slots[slotIndex] : null;
		}
		
		public static BalancerOrder FromBuffer (ByteArray buffer)
		{
			BalancerOrder order = new BalancerOrder ();
			// Reads a short view id and a byte slot count, then that many slots in sequence.
			order.ViewId = buffer.ReadShort ();
			
			var length = buffer.ReadByte ();
			
			for (int i = length; i > 0; i--) {
				var slot = BalancerSlot.FromBuffer (buffer);
				order.Slots.Add (slot);
			}
			
			return order;
		}
	}
}
