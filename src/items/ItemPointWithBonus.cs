/*
 * An item point that also carries a bonus value.
 */
namespace Brirerix.items {
    public class ItemPointWithBonus : ItemPoint {
		public int bonus;
    }
}
