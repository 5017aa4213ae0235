/*
 * Starts a respawn object's timer on the client as soon as the start request is sent. It locks the
 * object, reserves a new timer uid and sends Start to the server. ServerSynchronizer.RespObjStart
 * provides the one-time handler for the reply. It then calls requestComplete at once, without
 * waiting for that reply. The object switches to running with a timer built from its Timestamp,
 * and a time handler is attached.
 */
using Glib.utils;
using Brirerix.controller.serverSynchronizer;
using Brirerix.controller.timers;
using Brirerix.model.proxy;
using Brirerix.model.proxy.respObj;
using Brirerix.net.bridge;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.respObj {
    public class CmdRespObjStart : CmdRespObjectBase {
        [Inject] public RespObjectSignals RespObjectSignals;
        [Inject] public RespObjCmds RespObjCmds;
        [Inject] public INetBridge_GameObjectResp Srv;
        [Inject] public TimersCmds TimersCmds;
        [Inject] public TimersUidProxy TimersUidProxy;
        [Inject] public ServerSynchronizer ServerSynchronizer;
        
        public override void execute() {
            base.execute();
            // Only idle, unlocked and live objects can start; the lock stops double starts.
            if (_model.IsDestroyed || _model.State != RespModuleConst.STATE_OFF || _model.IsLocked) {
                return;
            }
            _model.Lock("StartCraft");

            // The uid is reserved and incremented before the request, so the server synchronizer
            // and the local timer share it.
            var timerUid = TimersUidProxy.NextUidInc();
            
            Srv.Start(_model.Uid).addOnce(ServerSynchronizer.RespObjStart(_model.Info.Id, timerUid));
            
            requestComplete(timerUid);
        }

        private void requestComplete(int timerUid) {
            _model.Unlock("StartCraft");
            _model.State = RespModuleConst.STATE_MANE;
            _model.TimerUid = timerUid;
            TimersCmds.AddTimer(timerUid, _model.Timestamp);
            RespObjectSignals.OnStateChanged.dispatch(_model);
            RespObjCmds.AddTimeHandler(_model);
        }
    }
}
