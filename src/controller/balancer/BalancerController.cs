/*
 * Drives one balancer through its server order cycle. Init binds the controller to a model by gid,
 * and each StateChanged signal for that gid runs Check again, which sends the command that matches
 * the model's state. While the state is RespWaitNewOrder, the controller listens to the global
 * timer and asks for the current time once the remaining time runs out, unless the model is
 * locked.
 */
using Brirerix.model.balancer;
using Brirerix.model.proxy;
using Mivotix.Di;
using Brirerix.net;
using Brirerix.utils;

namespace Brirerix.controller.balancer {
    public class BalancerController {
        private int _balancerGid;

        [Inject]
        public BalancerProxy BalancerProxy;

        [Inject]
        public IBalancerCmds BalancerCmds;

        [Inject]
        public BalancerSignals BalancerSignals;

        [Inject]
        public IGlobalTimer GlobalTimer;

        [Inject]
        public IServerTime ServerTime;

        private BalancerModel _model;

        public BalancerController() { }

        /// <summary>
        /// Must run after injection, since it reads BalancerProxy and subscribes through
        /// BalancerSignals before the first Check.
        /// </summary>
        public void Init(int balancerGid) {
            _balancerGid = balancerGid;

            _model = BalancerProxy.Models[_balancerGid];

            BalancerSignals.StateChanged.add(onStateChanged);
            Check();
        }

        private void onStateChanged(int gid) {
            // StateChanged is shared by all balancers, so changes to other gids are ignored.
            if (gid != _balancerGid) return;

            Check();
        }

        private void Check() {
            // An InOrder balancer with slots still missing gets no command until a later state
            // change finds all of them loaded.
            if (_model.State == BalancerStates.InOrder && _model.AllSlotsLoaded) {
                BalancerCmds.CompleteOrder(_balancerGid);
            } else if (_model.State == BalancerStates.WaitOrder) {
                BalancerCmds.GetNewOrder(_balancerGid);
            } else if (_model.State == BalancerStates.WaitAward) {
                BalancerCmds.GetAward(_balancerGid);
            }

            // Check runs after every state change, so the tick listener is attached only while
            // waiting for a new order and detached on any other state.
            if (_model.State == BalancerStates.RespWaitNewOrder) {
                GlobalTimer.onTick.add(onTick);
            } else {
                GlobalTimer.onTick.remove(onTick);
            }
        }

        private void onTick() {
            if (_model.Locked) return;

            int deltaTime = _model.TimeRemain(ServerTime.CurrentTime);
            // A remaining time of 0 or less, for example -1 just after the deadline, sends
            // ActualTime. This repeats on every tick until a state change makes Check detach the
            // listener.
            if (deltaTime <= 0) {
            	BalancerCmds.ActualTime(_balancerGid);
            }
        }
    }
}
