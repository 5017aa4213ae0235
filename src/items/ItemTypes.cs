namespace Brirerix.items {
	/// <summary>
	/// Values are the type numbers stored in ItemPoint.type and written as one byte.
	/// </summary>
	public class ItemTypes   {
		public const int ELEMENTS      = 0; //< Элемент
		public const int STRUCT        = 1; //< Экипировка
		public const int DROP_PACKET   = 2; //< Дроп из мешка (обычный дроп)
		public const int BOX       	   = 3; //< Мешок
		public const int BOOSTER       = 4; //< Бустер
		public const int ELEMENT_CARDS = 5;
		public const int STRUCT_CARDS  = 6;
	}
}
