/*
 * Plain data: plant id, group number, info string and a list of border points.
 */
using System.Collections.Generic;

namespace Brirerix.modules.metaBots.data
{
	public class MetaBotPlantObject {
		public int            plantId;
		public int            group;
		public string         info;
		public List<IntPoint> border;
	}
}
