/*
 * Request parameters for a party label: the order slot index and the item.
 */
using Brirerix.items;

namespace Brirerix.modules.labels.data
{
	public class LabelParams_Party : LabelParams
	{
		public int slotIndex;
		public ItemPoint item;
	}
}
