/*
 * Pairs an event string with an optional conditions group set through init; isAccept is true when
 * there are no conditions or when they evaluate true.
 */
using Brirerix.conditions;

namespace Brirerix.confs {
    public class TriggerInfo {
        private string _events;

        private ConditionsGroup _conditions;

        public virtual string events {
            get { return _events; }
        }

        public virtual ConditionsGroup conditions {
            get { return _conditions; }
        }

        public virtual bool isAccept {
            get { return _conditions == null || _conditions.isTrue; }
        }

        public virtual void init(string events, ConditionsGroup conditions) {
            _events = events;
            _conditions = conditions;
        }

        public virtual string toString() {
            // A null conditions group adds nothing to the text, since string concatenation treats
            // null as empty.
            return "TI: events=" + _events + " conditions=" + _conditions;
        }

    }
}
