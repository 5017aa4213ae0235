/*
 * Ended state of an event. _finishEvent asks the server to remove the event. When the reply
 * arrives, it runs the _finishComplete hook and, if the server succeeded, moves the event to WAIT
 * with the current server time.
 */
using IServ = Brirerix.net.bridge.INetBridge_Events;
using Brirerix.modules.events.data;
using Mivotix.Di;
using Brirerix.net;

namespace Brirerix.modules.events.controller {

    public class B_EventEnded : B_EventBase {

        [Inject]
        public IServ srv;

        [Inject]
        public IServerTime serverTime;

        public B_EventEnded(EventModel_Base model, EventStateInfo_Base stateInfo) : base(model, stateInfo) { }

        protected override void _start() {
            base._start();
        }

        protected virtual void _finishEvent() {
            srv.Remove(id).addOnce(_finished);
        }

        void _finished(bool isAccess) {
            // A reply that arrives after the state has stopped is dropped.
            if (!_inProccess) {
                return;
            }
            // The hook runs whether or not the server accepted the removal. Only the state change
            // depends on success.
            _finishComplete();
            if (isAccess) {
                stateInfo.timestamp = serverTime.CurrentTime;
                stateInfo.state = EventStates.WAIT;
            }
        }

        protected virtual void _finishComplete() { }

    }
}
