/*
 * Pays for and performs an early finish of a running respawn timer. execute either boosts directly
 * when the skip is free or hands Boost to ResourceCmds.CheckAndBuy as the callback after purchase.
 * Boost repeats the state checks and recomputes the cost, locks the object and the global lock,
 * and sends the boost to the server. OnSkipComplete handles both outcomes. If the server reports
 * time left, the timer is shifted and watched again. Otherwise the price is charged, the timer is
 * removed and the object moves to complete.
 */
using Brirerix.controller.app;
using Brirerix.controller.drop;
using Brirerix.controller.storage;
using Brirerix.controller.timers;
using Brirerix.model.provider;
using Brirerix.model.proxy.localizeText;
using Brirerix.modules.resource;
using Brirerix.modules.storage.model;
using Brirerix.net.bridge;
using Brirerix.objects;
using Brirerix.items;
using Mivotix.Di;

namespace Brirerix.controller.respObj {
    public class CmdRespObjSkipTime : CmdRespObjectBase {
        [Inject] public RespObjectSignals RespObjectSignals;
        [Inject] public IResourceCmds  ResourceCmds;
        [Inject] public INetBridge_GameObjectResp Srv;
        [Inject] public ISkipProvider  SkipProvider;
        [Inject] public IDropCmds      DropCmds;
        [Inject] public RespObjCmds    RespObjCmds;
        [Inject] public TimersProvider TimersProvider;
        [Inject] public TimersCmds     TimersCmds;
        [Inject] public FlyMessageCmds FlyMessageCmds;
        [Inject] public ILockCmds      LockCmds;

        /// <summary>
        /// Holds the handle from LockCmds.Lock so OnSkipComplete releases the same lock.
        /// </summary>
        private int _lockId;
        
        public override void execute() {
            base.execute();
            if (_model.IsLocked || _model.State != RespModuleConst.STATE_MANE) {
                return;
            }

            
            if (SkipProvider.IsFreeSkip(_model.RespObjectInfo.SkipId)) {
                Boost();
            } else {
                // The price grows with remaining time; example: 120 units left gives
                // GetSkipCost(120, SkipId).
                var cost = SkipProvider.GetSkipCost(getTimeRemain(), _model.RespObjectInfo.SkipId);
                ResourceCmds.CheckAndBuy(cost, NERTypes.RESP_BOOST(_model.Info.Id), Boost);
            }
        }

        private void Boost() {
            // Boost can run after a purchase callback, so the object may have changed state or
            // been destroyed since execute.
            if (_model.IsDestroyed || _model.IsLocked || _model.State != RespModuleConst.STATE_MANE) {
                return;
            }

            // The cost is computed again here because time has passed since execute priced it.
            var cost = SkipProvider.GetSkipCost(getTimeRemain(), _model.RespObjectInfo.SkipId);

            RespObjCmds.RemoveTimeHandler(_model);
            _model.Lock("default");
            
            _lockId = LockCmds.Lock();
            if (SkipProvider.IsFreeSkip(_model.RespObjectInfo.SkipId)) {
                // A free skip does not wait for the server reply; it completes locally at once
                // with zero time left and a zero price.
                Srv.Boost(_model.Uid, ResID.ZeroDiamonds);
                OnSkipComplete(0, ResID.ZeroDiamonds);
            } else {
                Srv.Boost(_model.Uid, cost).addOnce(OnSkipComplete);    
            }
        }

        private void OnSkipComplete(int leftTime, ItemPoint price) {
            LockCmds.Unlock(_lockId, true);
            _model.Unlock("default");
            
            // A positive leftTime means the server refused to finish the timer: a fail message
            // shows, the timer is offset by leftTime and the object is watched again.
            if (leftTime > 0) {
                FlyMessageCmds.FlyMessage(new TextData {TextLink = "FlyMessage.SkipFail"}, 1f);
                TimersCmds.ActualTimerOffset(_model.TimerUid, leftTime);
                RespObjCmds.AddTimeHandler(_model);
            } else {
                // The price is passed to resource processing and the drop display, then the timer
                // is removed. OnSkip and OnStateChanged fire before RespComplete, which may
                // auto-harvest.
                ResourceCmds.Process(price, true, true);
                DropCmds.Minus(ItemUtils.toVector(price));
                TimersCmds.RemoveTimer(_model.TimerUid);
                _model.State = RespModuleConst.STATE_COMPLITE;
                _model.TimerUid = -1;
                RespObjectSignals.OnSkip.dispatch(_model);
                RespObjectSignals.OnStateChanged.dispatch(_model);
                RespObjCmds.RespComplete(_model);
            }
        }

        /// <summary>
        /// Running objects report their live remaining time, idle ones the full duration from info,
        /// and any other state 0.
        /// </summary>
        private int getTimeRemain() {
            switch (_model.State) {
                case RespModuleConst.STATE_MANE:
                    return TimersProvider.GetTimeRemain(_model.TimerUid);
                case RespModuleConst.STATE_OFF:
                    return _model.RespObjectInfo.Time;
                default:
                    return 0;
            }
        }
    }
}
