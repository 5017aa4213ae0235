using Brirerix.items;

namespace Brirerix.modules.den.data
{
	/// <summary>
	/// One good on offer in the den: its index for BuyGood, the item and its price.
	/// </summary>
	public class DenGoodInfo
	{
		public int index;
		public ItemPoint item;
		public ItemPoint cost;

		public void fromBuffer(ByteArray buffer)
		{
			index = buffer.ReadByte();
			item = ItemUtils.fromBuffer(buffer);
			cost = ItemUtils.fromBuffer(buffer);
		}
	}
}
