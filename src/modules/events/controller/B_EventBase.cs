/*
 * Holds an event's model and state info as a behavior and hands them out through virtual getters
 * that subclasses can override. id is read from the model on each call rather than stored.
 */
namespace Brirerix.modules.events.controller
{
    using global::Glib.behavior;
    using Brirerix.modules.events.data;

    public class B_EventBase : Behavior
    {
        private EventModel_Base _model;
        private EventStateInfo_Base _stateInfo;

        public B_EventBase(EventModel_Base model, EventStateInfo_Base stateInfo)
        {
            this._model = model;
            this._stateInfo = stateInfo;
        }

        public virtual EventModel_Base model
        {
            get
            {
                return this._model;
            }
        }

        public virtual int id
        {
            get
            {
                return this._model.id;
            }
        }

        public virtual EventStateInfo_Base stateInfo
        {
            get
            {
                return this._stateInfo;
            }
        }
    }
}
