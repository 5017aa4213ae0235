/*
 * Running state of an event. It checks on every global timer tick whether the event's lifetime has
 * passed since its timestamp. Once it has, it stops ticking and asks the server to end the event.
 * The server either extends the event, which restarts ticking, or marks it ENDED.
 */
using UnityEngine;
using IServ = Brirerix.net.bridge.INetBridge_Events;

using Brirerix.modules.events.data;
using Brirerix.utils;
using Brirerix.items;
using Brirerix.net;
using Mivotix.Di;

namespace Brirerix.modules.events.controller {
    /// <summary>
    /// Ивент выполняется
    /// </summary>
    public class B_EventExecute : B_EventBase {

        [Inject]
        public IServerTime serverTime;

        [Inject]
        public IGlobalTimer timer;

        [Inject]
        public IServ srv;

        public B_EventExecute(EventModel_Base model, EventStateInfo_Base stateInfo) : base(model, stateInfo) { }

        protected override void _start() {
            base._start();

            timer.onTick.add(_tick);

            // Checking at once lets an event that has already expired end without waiting for the
            // first tick.
            _tick();
        }

        void _tick() {
            // Example: timestamp 1000 and lifetime 300 end the event once server time reaches
            // 1300.
            if (serverTime.CurrentTime - stateInfo.timestamp >= this.model.lifetime) {
                // Unsubscribing before the request keeps one End call in flight instead of one per
                // tick.
                timer.onTick.remove(_tick);
                srv.End(id).addOnce(_eventEnd);
            }
        }

        void _eventEnd(int lifetime) {
            if (!_inProccess) {
                return;
            }
            if (lifetime > 0) {
                // Example: timestamp 1000 plus 60 moves the deadline from 1300 to 1360, and
                // ticking resumes.
                stateInfo.timestamp += lifetime;
                timer.onTick.add(_tick);
            } else {
                stateInfo.timestamp = serverTime.CurrentTime;
                stateInfo.state = EventStates.ENDED;
            }
        }

        protected override void _stop() {
            timer.onTick.remove(_tick);
            base._stop();
        }
    }
}
