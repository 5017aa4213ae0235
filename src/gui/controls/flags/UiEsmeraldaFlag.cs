/*
 * Icon flag showing BalancerNew while the balancer proxy reports GetNewOrder, and OrderComplete
 * otherwise.
 */
using Brirerix.model.proxy;
using Brirerix.objects;
using Brirerix.gui.utils;

namespace Brirerix.gui.controls.flags
{
	public class UiEsmeraldaFlag : UiIconFlagBase<BrirerixObjectModel>
	{
	    [Mivotix.Di.Inject]
	    public BalancerProxy BalancerProxy;

	    protected override AssetLink _getImage()
		{
			if (BalancerProxy.GetNewOrder)
				return AssetLinkProxy.GetLink("BalancerNew");

			return AssetLinkProxy.GetLink("OrderComplete");
		}
	}
}
