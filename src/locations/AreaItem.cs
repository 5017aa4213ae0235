/*
 * An immutable pair of an area id and that area's open flag.
 */
namespace Brirerix.locations
{
	public class AreaItem
	{
		public readonly int id;
		public readonly bool isOpen;
	
		public AreaItem (int id, bool isOpen)
		{
			this.id = id;
			this.isOpen = isOpen;
		}
	}
}
