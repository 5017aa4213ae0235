/*
 * Shows the loaded-slot details view; its only own work is setting the description's localized
 * text key once in init.
 */
using Brirerix.gui.comp.balancer;

namespace Brirerix.gui.controls.balancer
{
    public class UiBalancerSelectedInfoFull : UiMediatorComposite<BalancerSlotViewModel, CompBalancerSelectedInfo_Full>
    {
        protected override void init()
        {
            base.init();
            View.Description.SetTextLink("WindowBalancer.SelectedInfo.Full.Description");
        }
    }
}
