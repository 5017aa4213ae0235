/*
 * Reconciles a running respawn timer with the server once local time runs out.
 */
using Brirerix.controller.timers;
using Brirerix.model.provider;
using Brirerix.net.bridge;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.respObj {
    public class CmdRespObjActualTime : CmdRespObjectBase {
        [Inject] public TimersCmds      TimersCmds;
        [Inject] public TimersProvider  TimersProvider;
        [Inject] public INetBridge_GameObjectResp Srv;
        [Inject] public RespObjCmds     RespObjCmds;
        [Inject] public RespObjectSignals RespObjectSignals;
        
        public override void execute() {
            base.execute();
            // Destroyed, non-running or locked objects are skipped; the lock also stops a second
            // request while one is pending.
            if (_model.IsDestroyed || _model.State != RespModuleConst.STATE_MANE || _model.IsLocked) {
                return;
            }

            var timeRemain = TimersProvider.GetTimeRemain(_model.TimerUid);
            if (timeRemain > 0) {
                return;
            }

            // The object leaves the waiting list and is locked under "timeout"; the reply must
            // unlock the same key.
            RespObjCmds.RemoveTimeHandler(_model);
            _model.Lock("timeout");
            
            Srv.ActualTime(_model.Uid).addOnce(requestComplete);
        }

        private void requestComplete(int timeout) {
            _model.Unlock("timeout");
            // A positive timeout means the server still counts time, so the timer is shifted by
            // that many units and watched again; otherwise the object becomes complete, loses its
            // timer (uid -1) and goes to RespComplete.
            if (timeout > 0) {
                TimersCmds.ActualTimerOffset(_model.TimerUid, timeout);
                RespObjCmds.AddTimeHandler(_model);
            } else {
                TimersCmds.RemoveTimer(_model.TimerUid);
                _model.State = RespModuleConst.STATE_COMPLITE;
                _model.TimerUid = -1;
                RespObjectSignals.OnStateChanged.dispatch(_model);
                RespObjCmds.RespComplete(_model);
            }
        }
    }
}
