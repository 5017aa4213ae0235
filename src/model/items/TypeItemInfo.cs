using Brirerix.items;

namespace Brirerix.model.items
{
	/// <summary>
	/// ItemInfo.Type values under the names of the icon code, as ItemTypes numbers them.
	/// </summary>
	public static class TypeItemInfo
	{
		public const int ELEMENT = ItemTypes.ELEMENTS;
		public const int CRAFT = ItemTypes.STRUCT;
		public const int RANDOM = ItemTypes.DROP_PACKET;
		public const int BOX = ItemTypes.BOX;
		public const int RECEPT = ItemTypes.ELEMENT_CARDS;
		public const int BUILD = ItemTypes.STRUCT_CARDS;
	}
}
