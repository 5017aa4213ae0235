/*
 * Plain data bag: a view state string, a slot count and a new flag.
 */
namespace Brirerix.model.balancer
{
	public class BalancerViewData
	{
		public string viewState;
		public int slotsCount;
		public bool isNew;
	}
}
