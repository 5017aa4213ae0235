/*
 * A state-machine behavior for one event whose machine state follows the event's state info. The
 * constructor registers states through _addStates, and _validateState copies the info's state into
 * the machine. While the behavior is started, a STATE_CHANGED listener pushes each change in, and
 * _stop removes it. lifetime gives the seconds left of an executing event, measured by server
 * time.
 */
namespace Brirerix.modules.events.controller
{
    using global::Glib.behavior;
    using Brirerix.modules.events.data;
    using Brirerix.net;
    using System;
    using Mivotix.Di;

    public class B_EventController : B_StateMachine
    {
        [Inject]
        public IServerTime serverTime;
        private EventModel_Base _model;
        private EventStateInfo_Base _stateInfo;
        private EventScriptController _scriptController;

        public B_EventController(EventModel_Base model, EventStateInfo_Base stateInfo)
        {
            this._model = model;
            this._stateInfo = stateInfo;
            // An override of _addStates runs here, before any subclass constructor body. It can
            // use model and stateInfo but not fields the subclass sets in its own constructor.
            this._addStates();
        }

        public virtual int eventState
        {
            get
            {
                return (int) this.machineState;
            }
        }

        public virtual EventModel_Base model
        {
            get
            {
                return this._model;
            }
        }

        public virtual EventStateInfo_Base stateInfo
        {
            get
            {
                return this._stateInfo;
            }
        }

        public virtual int lifetime
        {
            get
            {
                if (this.stateInfo.state != EventStates.EXECUTE)
                    return 0;
                // Example: lifetime 3600, timestamp 1000 and server time 2000 give 2600; at 5000
                // the result is -400, which is clamped to 0.
                int num = this.model.lifetime - (this.serverTime.CurrentTime - this.stateInfo.timestamp);
                if (num < 0)
                    num = 0;
                return num;
            }
        }

        protected override void _validateState()
        {
            base._validateState();
            this._machineState = this.stateInfo.state;
        }

        protected override void _start()
        {
            base._start();
            this._stateInfo.STATE_CHANGED.add(new Action(this._onStateChanged));
        }

        private void _onStateChanged()
        {
            this.setMachineState((object) this._stateInfo.state);
        }

        protected override void _stop()
        {
            this._stateInfo.STATE_CHANGED.remove(new Action(this._onStateChanged));
            base._stop();
        }

        protected virtual void _addStates()
        {
            this.addState((object) EventStates.WAIT, new B_EventWait(this.model, this.stateInfo));
        }
    }
}
