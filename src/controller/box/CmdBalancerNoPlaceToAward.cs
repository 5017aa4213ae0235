/*
 * Command that closes the balancer window and opens the no-place window, with the balancer model
 * as its data. It does this only when the balancer is in the InAward state and has a final award
 * at the given index. Init sets the gid and award index and returns the command for chaining.
 */
using Glib.utils.commands;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Mivotix.Di;
using Brirerix.controller.balancer;

namespace Brirerix.controller.box {
    public class CmdBalancerNoPlaceToAward : Command {
        [Inject]
        public Brirerix.gui.utils.UIDataUtils UIDataUtils;
        [Inject]
        public Brirerix.gui.core.IUIRootManager ui;
        [Inject]
        public BalancerProxy BalancerProxy;

        private int _awardIndex;
        private int _balancerGid;
        private int _lockId;

        public CmdBalancerNoPlaceToAward() { }

        public CmdBalancerNoPlaceToAward Init(int balancerGid, int awardIndex) {
            _balancerGid = balancerGid;
            _awardIndex = awardIndex;
            return this;
        }

        public override void execute() {
            base.execute();

            Brirerix.model.balancer.BalancerModel balancer = BalancerProxy.Models[_balancerGid];
            // If any check fails the command ends without closing or opening a window.
            if (balancer == null || balancer.State != Brirerix.model.balancer.BalancerStates.InAward || balancer.GetFinalAward(_awardIndex) == null) return;

            // The balancer window is closed before the no-place window opens.
            ui.Close("BalancerWindow");

            UIRootData windInfo = UIDataUtils.NoPlaceToBoxWindowData();
            windInfo.Data = balancer;
            ui.Open(windInfo);
        }
    }
}
