/*
 * Request parameters for a balancer label: the balancer, the slot index and the item.
 */
using Brirerix.items;

namespace Brirerix.modules.labels.data
{
	public class LabelParams_Balancer : LabelParams
	{
		public int balancerId;
		public int slotIndex;
		public ItemPoint item;
	}
}
