/*
 * Waiting step for an event: once its trigger fires, or at once if the model has none, it asks the
 * server to start the event. On approval it stamps server time and moves the state to EXECUTE; on
 * refusal it listens to the trigger again.
 */
using Brirerix.catalystEvent;
using Brirerix.modules.events.data;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.events.controller
{
    public class B_EventWait : B_EventBase
    {
        [Inject]
        public GameEventsMng events;
        [Inject]
        public INetBridge_Events srv;
        [Inject]
        public IServerTime serverTime;

        private TriggerHandler _trigger;

        public B_EventWait(EventModel_Base model, EventStateInfo_Base stateInfo) : base(model, stateInfo)
        {
        }

        protected override void _start()
        {
            base._start();
            if (model.trigger != null)
            {
                // The trigger is kept in a field so the reply handler and stop can reach it later.
                _trigger = events.triggerHandler_byInfo(model.trigger);
                _trigger.add(_triggerComplete);
                _trigger.listen();
            }
            else
            {
                _triggerComplete();
            }
        }

        private void _triggerComplete()
        {
            if (_trigger != null)
            {
                // Listening stops so further firings send no more start requests while the reply
                // is pending.
                _trigger.stopListen();
            }
            srv.Start(id)
                .addOnce(_startEvent);
        }

        private void _startEvent(bool isAccess)
        {
            // A reply that arrives after the step has stopped is ignored.
            if (!_inProccess)
            {
                return;
            }
            if (isAccess)
            {
                if (_trigger != null)
                {
                    _trigger.destroy();
                }
                _trigger = null;
                // The start time comes from server time rather than the local clock.
                stateInfo.timestamp = serverTime.CurrentTime;
                stateInfo.state = EventStates.EXECUTE;
            }
            else
            {
                if (_trigger != null)
                {
                    // A refused start resumes listening, so the next firing retries; with no
                    // trigger nothing retries.
                    _trigger.listen();
                }
            }
        }

        protected override void _stop()
        {
            if (_trigger != null)
            {
                _trigger.destroy();
                _trigger = null;
            }
            base._stop();
        }
    }
}
