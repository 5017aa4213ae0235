/*
 * Adds a respawn timer on top of the inherited hire timer, counted from initInfo.stateTimestamp
 * over denModuleInfo.resp_time. Both timers are armed in beforeStart and restart and disarmed in
 * stop. When the respawn runs out, the module is locked under "respawn" while the server confirms.
 * A correction restarts the state. An ended respawn leads either to state 1 or, if the hire is
 * also over, to the hire check.
 */
namespace Brirerix.modules.den.states
{
    using Brirerix.confs.utils;
    using System;

    public class DenState_InRespawn : DenState_Hired
    {
        private TimeControl _respTimeControl;

        public DenState_InRespawn()
        {
        }

        /// <summary>
        /// Clamped to 0 like leftHireTime.
        /// </summary>
        public virtual int leftRespTime
        {
            get
            {
                int leftTime = this._respTimeControl.leftTime;
                if (leftTime < 0)
                    leftTime = 0;
                return leftTime;
            }
        }

        public override void init(Brirerix.modules.stateMachine.IntStateMachine _state_machine)
        {
            base.init(_state_machine);
            this._respTimeControl = new TimeControl(0, 0);
            this.injector.InjectInto(this._respTimeControl);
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
            this._respTimeControl.TIME_IS_OUT.addOnce(new Action(this.onRespTimeIsOut));
            // CmdDenCollect stamps stateTimestamp with the current time just before it enters this
            // state, so respawn counts from the moment of collecting.
            this._respTimeControl.startTimestamp = this.denModule.initInfo.stateTimestamp;
            this._respTimeControl.lifeTime = this.denModuleInfo.resp_time;
            this._respTimeControl.activate();
        }

        public override void stop()
        {
            base.stop();
            this._respTimeControl.TIME_IS_OUT.remove(new Action(this.onRespTimeIsOut));
            this._respTimeControl.deactivate();
        }

        private void onRespTimeIsOut()
        {
            this._respTimeControl.deactivate();
            // The timer is already off, so a locked module skips this check until the state starts
            // or restarts again.
            if (this.denModule.IsLocked)
                return;
            GameModuleCmds.LockModule(this.denModule, false, "respawn");
            this.srv.ActualResp().addOnce(new Action<bool, int>(this.onActualRespTime));
        }

        private void onActualRespTime(bool isActulaState, int leftTime)
        {
            GameModuleCmds.UnlockModule(this.denModule, "respawn");
            // A false flag leaves everything as it is, with the respawn timer switched off.
            if (!isActulaState)
                return;
            if (leftTime > 0)
            {
                // The server's left time pushes the start later. For example, 30 left moves
                // stateTimestamp forward by 30 before the restart.
                this.denModule.initInfo.stateTimestamp += leftTime;
                this.restartState();
                this.denModule.TIME_CORRECTED.dispatch();
            }
            else
            {
                // When the hire has run out as well, this runs the hire check instead of starting
                // state 1.
                if (this._hireTimeControl.leftTime <= 0)
                {
                    this.actualTime();
                    return;
                }
                // The respawn is over and the hire still runs, so state 1 starts, stamped now.
                this.denModule.initInfo.stateTimestamp = this.timer.CurrentTime;
                this.startState(1);
            }
        }
    }
}
