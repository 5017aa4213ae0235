/*
 * An item point that also carries an index.
 */
namespace Brirerix.items {
	public class ItemPointIndex : ItemPoint {
		public int index;
		public ItemPointIndex(int type = ItemTypes.ELEMENTS, int id = 0, int count = 0, int index=0) : base(type, id, count) {
			this.index = index;
		}
	}
}
