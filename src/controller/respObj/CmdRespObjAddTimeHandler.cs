/*
 * Starts timing a running respawn object and sends it on to the server check when its time is up.
 * execute makes sure the timer has a wait time and is running. It then either calls ActualTime at
 * once, when no time remains, or registers the object as waiting in RespObjectProxy. The first
 * execute on an instance subscribes it to object removal, timer removal and timer completion.
 * Those handlers look up the waiting object, take it off the list and, on completion, run
 * ActualTime, which calls the server.
 */
using System;
using Glib.utils;
using Glib.utils.commands;
using Brirerix.controller.timers;
using Brirerix.model.proxy;
using Brirerix.model.provider;
using Brirerix.model.proxy.respObj;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.respObj {
    public class CmdRespObjAddTimeHandler : Command {
        [Inject] public RespObjCmds       RespObjCmds;
        [Inject] public TimersCmds        TimersCmds;
        [Inject] public TimersProxy       TimersProxy;
        [Inject] public TimersProvider    TimersProvider;
        [Inject] public TimerSignals      TimerSignals;
        [Inject] public RespObjectProxy   RespObjectProxy;
        [Inject] public BrirerixObjectSignals BrirerixObjectSignals;
        
        private RespObjectModel _model;
        /// <summary>
        /// Guards the three signal subscriptions so each instance adds them only once.
        /// </summary>
        private bool _isInitedSignals;
        
        public CmdRespObjAddTimeHandler Init(RespObjectModel model) {
            _model = model;
            return this;
        }

        public override void execute() {
            base.execute();
            if (_model.IsDestroyed || _model.State != RespModuleConst.STATE_MANE) {
                return;
            }

            if (!_isInitedSignals) {
                initedSignals();
            }
            
            var timerModel = TimersProxy.GetTimerModel(_model.TimerUid, false);
            if (timerModel != null) {
                // A Time of -1 means no wait was set, so it is filled from the object's info Time
                // before the timer starts.
                if (timerModel.Time == -1) {
                    TimersCmds.SetWaitTime(_model.TimerUid, _model.RespObjectInfo.Time);
                }

                TimersCmds.StartTimer(_model.TimerUid);
            }

            // Example: with 30 units left the object joins the waiting list; at 0 or less the
            // server check runs at once.
            var timeRemain = TimersProvider.GetTimeRemain(_model.TimerUid);
            if (timeRemain <= 0) {
                RespObjCmds.ActualTime(_model);
            } else {
                RespObjectProxy.AddWaiting(_model, timerModel);   
            }            
        }

        private void initedSignals() {
            if (_isInitedSignals) {
                return;
            }
            BrirerixObjectSignals.OnRemoved.add(objectRemoved);
            TimerSignals.TimerRemoved.add(timerRemoved);
            TimerSignals.TimerCompleted.add(timerCompleted);
            
            _isInitedSignals = true;
        }

        private void objectRemoved(BrirerixObjectModel objectModel) {
            if (RespObjectProxy.Contains(objectModel)) {
                RespObjCmds.RemoveTimeHandler(objectModel as RespObjectModel);
            }
        }

        private void timerRemoved(int timerUid) {
            // Only timers that belong to a waiting respawn object are handled; other timer uids
            // give null and are ignored.
            var waitObj = RespObjectProxy.GetWaitObject(timerUid);
            if (waitObj != null) {
                RespObjCmds.RemoveTimeHandler(waitObj as RespObjectModel);    
            }
        }

        private void timerCompleted(int timerUid) {
            var brirerixObjectModel = RespObjectProxy.GetWaitObject(timerUid);
            if (brirerixObjectModel != null) {
                var model = brirerixObjectModel as RespObjectModel;
                // Removal comes before ActualTime, so the object is not left waiting while the
                // server request is pending.
                RespObjCmds.RemoveTimeHandler(model);
                RespObjCmds.ActualTime(model);
            }
        }

    
    }
}
