using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.model.proxy.shop
{
	/// <summary>
	/// One cost tier: it applies while fewer than count objects (of the target, or of groups)
	/// exist; int.MaxValue means no cap.
	/// </summary>
	public class CostInfo
	{
		public List<ItemPoint> cost = new List<ItemPoint>();
		public int count = int.MaxValue;
		public List<int> groups;

		public bool IsLimited()
		{
			return count != int.MaxValue;
		}

		/// <summary>
		/// True when the object bought after existingCount owned ones and virtualBuyedCount ones
		/// already priced in this purchase still falls under the cap.
		/// </summary>
		public bool Check(int virtualBuyedCount, int existingCount)
		{
			return (long)virtualBuyedCount + existingCount < count;
		}
	}
}
