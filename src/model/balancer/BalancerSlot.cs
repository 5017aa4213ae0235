/*
 * One slot of a balancer order: a state code, a timestamp and the target item.
 */
using Brirerix.items;

namespace Brirerix.model.balancer
{
	public class BalancerSlot
    {
		public int State;
		public int Timestamp;
		public ItemPoint Target;
		
		#region properties
		
		public bool IsComplete {
			get {
				// Only the LOADED code counts as complete.
				return this.State == BalancerSlotStates.LOADED;
			}
		}
		
		#endregion
		
		public static BalancerSlot FromBuffer(ByteArray buffer)
		{
			BalancerSlot slot = new BalancerSlot();
			// Reads the state byte, the timestamp int and then the target item, in stream order.
			slot.State = buffer.ReadByte();
			slot.Timestamp = buffer.ReadInt();
			slot.Target = global::Brirerix.items.ItemUtils.fromBuffer(buffer);
			
			return slot;
		}
	}
}
