/*
 * Reuses the parent's parsed pairs, keyed by plantCount, to test full-grown counts: with pairs
 * 10/2,20/5 and plantCount 25 the limit is 5, so fullGrowedCounter 6 returns true.
 */
using System.Collections.Generic;
using Glib.utils;

namespace Brirerix.modules.metaBots.data
{
public class MetaBotValidatorInfo_PlantsFullGrown:MetaBotValidatorInfo_Plants

{
	public MetaBotValidatorInfo_PlantsFullGrown ()
	{
	}

	public virtual bool isFullGrown(int plantId, int fullGrowedCounter, int plantCount)
	{
		MetaBotPlantObject info = items.Get (plantId);
		List<IntPoint> brd = info.border;
		int c = 0;
		foreach (IntPoint i in brd)
		{
			int t = i.X;
			if(t > plantCount)
				break;
			c = i.Y;
		}
		return fullGrowedCounter > c;
	}
}
}
