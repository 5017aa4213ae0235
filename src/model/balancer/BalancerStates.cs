
/*
 * Lists five balancer states, with WaitOrder as the default zero value.
 */
namespace Brirerix.model.balancer
{
	public enum BalancerStates
	{
		WaitOrder, InOrder, WaitAward, InAward, RespWaitNewOrder
	}
}
