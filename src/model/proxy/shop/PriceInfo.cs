using System.Collections.Generic;

namespace Brirerix.model.proxy.shop
{
	/// <summary>
	/// The cost tiers of a price, in document order; the first tier whose check passes is paid.
	/// </summary>
	public class PriceInfo
	{
		public int id;
		public List<CostInfo> costs = new List<CostInfo>();
	}
}
