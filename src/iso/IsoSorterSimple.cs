/*
 * Re-sorts the object list only while it is flagged invalid, ordering by layer, then bounds y,
 * then bounds x.
 */
namespace Brirerix.iso;

public class IsoSorterSimple : IsoSorterStatic
{
	public override void Sort()
	{
		if (IsInvalidatedInternal)
		{
			if (Objects.Count > 1)
			{
				Objects.Sort(sortFunc);
			}
			IsInvalidatedInternal = false;
		}
	}

	private static int sortFunc(IsoObject a, IsoObject b)
	{
		if (a.LayerZInternal != b.LayerZInternal)
		{
			if (a.LayerZInternal <= b.LayerZInternal)
			{
				return -1;
			}
			return 1;
		}
		if (a._bounds.y != b._bounds.y)
		{
			// The difference's sign orders lower y first; equal y falls through to x.
			return a._bounds.y - b._bounds.y;
		}
		return a._bounds.x - b._bounds.x;
	}
}
