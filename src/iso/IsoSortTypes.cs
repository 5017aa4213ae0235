namespace Brirerix.iso {
	public class IsoSortTypes {
		/**
		 * Default sorter
		 */
		public const int DEFAULT = 0;
		/**
		 * Walker sorter
		 */
		public const int WALKER = 1;
		/**
		 * Проверка на существование типа сортировки
		 * @param type
		 * @return
		 */
		static public bool isTypeValid(int type) {
			// Only DEFAULT and WALKER are valid; any other int returns false.
			switch (type) {
				case DEFAULT:
				case WALKER:
					return true;
				default:
					return false;
			}
		}
	}
}
