/*
 * Skip popup for the current user's balancer, which reads its remaining time from the balancer
 * model at server time. Both balancer signals are filtered by the user's gid. A time change
 * redraws the popup, and a state change closes it unless the model is still in RespWaitNewOrder.
 */
using Brirerix.model.proxy;
using Mivotix.Di;
using Brirerix.model.balancer;
using Brirerix.net;
using Brirerix.userData;

namespace Brirerix.gui.controls.skip
{
    public class UiSkipPopupBalancer : UiSkipPopupBase
    {
        [Inject] public BalancerProxy BalaProxy;
        [Inject] public BalancerSignals BalancerSignals;
        [Inject] public UserProxy UserProxy;
        [Inject] public IServerTime ServerTime;

        protected override void enable()
        {
            base.enable();
            BalancerSignals.StateChanged.add(onStateChanged);
            BalancerSignals.TimeChanged.add(onTimeChanged);
        }

        protected override void disable()
        {
            BalancerSignals.StateChanged.remove(onStateChanged);
            BalancerSignals.TimeChanged.remove(onTimeChanged);
            base.disable();
        }

        private void onTimeChanged(int balancerGid)
        {
            if(balancerGid == UserProxy.Gid)
                dataChanged();
        }

        private void onStateChanged(int balancerGid)
        {
            if(balancerGid != UserProxy.Gid) return;
            var model = BalaProxy.Models[UserProxy.Gid];
            if(model != null && model.State != BalancerStates.RespWaitNewOrder)
                Close();
        }

        protected override int TimeRemain()
        {
            var model = BalaProxy.Models[UserProxy.Gid];
            // If no model exists for the gid, the base time of 0 is used.
            return model != null ? model.TimeRemain(ServerTime.CurrentTime) : base.TimeRemain();
        }
    }
}
