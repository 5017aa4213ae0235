/*
 * Lists two balancer window main states, Tent and Boxes, with Tent as zero.
 */
namespace Brirerix.gui.controls.balancer
{
	public enum UIBalancerWindowMainState
	{
		Tent,
		Boxes
	}
}
