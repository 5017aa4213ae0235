/*
 * A shop filter: its id, matched against GoodInfo.filters, and its name.
 */
namespace Brirerix.model.proxy.shop
{
	public class GoodFilterInfo
	{
		public int id;
		public string name;
	}
}
