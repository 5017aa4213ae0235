/*
 * Keeps the hire timer for every hired state, counted from initInfo.hireTimestamp over the current
 * hire position's time. The timer is set up in init, armed in beforeStart and restart, and
 * disarmed in stop. When it runs out, the module is locked under "hired" while the server reports
 * the time left. A correction restarts the state, and an expired hire sends the den to state 0.
 */
namespace Brirerix.modules.den.states
{
    using System;

    public class DenState_Hired : DenState
    {
        protected Brirerix.confs.utils.TimeControl _hireTimeControl;

        public DenState_Hired()
        {
        }

        /// <summary>
        /// Clamped, so a passed deadline reads as 0, never negative.
        /// </summary>
        public override int leftHireTime
        {
            get
            {
                int leftTime = this._hireTimeControl.leftTime;
                if (leftTime < 0)
                    leftTime = 0;
                return leftTime;
            }
        }

        public override void init(Brirerix.modules.stateMachine.IntStateMachine _state_machine)
        {
            base.init(_state_machine);
            // Each state object has one TimeControl, set up here and reconfigured on every start.
            this._hireTimeControl = new Brirerix.confs.utils.TimeControl(0, 0);
            this.injector.InjectInto(this._hireTimeControl);
        }

        public override void beforeStart()
        {
            base.beforeStart();
            this.startTime();
        }

        public override void restart()
        {
            base.restart();
            this.startTime();
        }

        private void startTime()
        {
            // The listener is added once per start, and stop removes it, so a stopped state
            // ignores a later expiry.
            this._hireTimeControl.TIME_IS_OUT.addOnce(new Action(this.onHireTimeIsOut));
            this._hireTimeControl.startTimestamp = this.denModule.initInfo.hireTimestamp;
            this._hireTimeControl.lifeTime = this.denModule.getCurrentHirePos().time;
            this._hireTimeControl.activate();
        }

        public override void stop()
        {
            base.stop();
            this._hireTimeControl.TIME_IS_OUT.remove(new Action(this.onHireTimeIsOut));
            this._hireTimeControl.deactivate();
        }

        protected virtual void onHireTimeIsOut()
        {
            this.actualTime();
        }

        public void actualTime()
        {
            // The timer goes off first, so while the module is locked the check is skipped and
            // nothing fires again until the state starts or restarts.
            this._hireTimeControl.deactivate();
            if (this.denModule.IsLocked)
                return;
            GameModuleCmds.LockModule(this.denModule, false, "hired");
            this.srv.ActualHire().addOnce(new Action<int, int>(this.onActualHireTime));
        }

        private void onActualHireTime(int leftTime, int hide_id)
        {
            GameModuleCmds.UnlockModule(this.denModule, "hired");
            // A positive left time moves the start timestamp later by that amount. The state then
            // restarts with the corrected timer. Otherwise the hire is cleared, the state is
            // stamped now, and the den falls to state 0 with the hire id the server sent.
            if (leftTime > 0)
            {
                this.denModule.initInfo.hireTimestamp += leftTime;
                this.restartState();
                this.denModule.TIME_CORRECTED.dispatch();
            }
            else
            {
                this.denModule.initInfo.hireTimestamp = 0;
                this.denModule.initInfo.hireIndex = -1;
                this.denModule.initInfo.stateTimestamp = this.timer.CurrentTime;
                this.denModule.initInfo.hire = hide_id;
                this.startState(0);
            }
        }
    }
}
