/*
 * One final balancer award: a received flag plus its item list, read from a buffer.
 */
using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.model.balancer
{
	public class BalancerAward
	{
		public bool IsReceived;
		public List<ItemPoint> Items;
		
		#region properties
		
		public virtual int Count {
			get {
				// Returns 0 when there are no items; otherwise it returns only the first item's
				// count.
				return FirstItem?.count ?? 0;
			}
		}
		
		public virtual ItemPoint FirstItem {
			get {
				return Items != null && Items.Count > 0 ? Items [0] : null;
			}
		}
		
		#endregion
		
		public static BalancerAward fromBuffer(ByteArray buffer)
		{
			BalancerAward award = new BalancerAward ();
			
			var isReceived = buffer.ReadBoolean ();
			// The item-count byte is read before the list, because C# evaluates arguments left to
			// right. Both reads happen after the received flag.
			var itemPoints = global::Brirerix.items.ItemUtils.fromBufferToList (buffer.ReadByte(), buffer);
			
			award.Items = ItemUtils.concatItems (itemPoints);
			award.IsReceived = isReceived;
			
			return award;
		}		
	}
}
