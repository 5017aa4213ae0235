namespace Brirerix.items {
	/// <summary>
	/// Item type ids as the callers name them; the numbers are those of ItemTypes. Resources are
	/// elements, objects are structs, and REPUTATION is the id of the reputation resource.
	/// </summary>
	public static class ItemType {
		public const int ELEMENT    = ItemTypes.ELEMENTS;
		public const int RESOURCE   = ItemTypes.ELEMENTS;
		public const int STRUCT     = ItemTypes.STRUCT;
		public const int OBJECT     = ItemTypes.STRUCT;
		public const int BOX        = ItemTypes.BOX;
		/// <summary>
		/// Academy recipe cards are element cards; the reputation cards of objects are struct
		/// cards.
		/// </summary>
		public const int RECIPE     = ItemTypes.ELEMENT_CARDS;
		public const int CARD       = ItemTypes.STRUCT_CARDS;
		public const int FOOD_SMOKE = ItemTypes.STRUCT;

		public const int REPUTATION = modules.storage.model.ResID.REPA;
	}
}
