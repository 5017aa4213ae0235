/*
 * Creates TriggerInfo objects from XML attributes or from a byte buffer, both funnelling through
 * factoryMethod, which returns null when no event string is available and otherwise pairs the
 * events with conditions built by the injected factory.
 */
using Mivotix.Di;
using Glib.xml;
using Brirerix.conditions;

namespace Brirerix.confs {
    public class TriggerInfoFactory {
        [Inject]
        public IConditionsFactory conditionsFactory;

        public virtual TriggerInfo fromXML(XML xml, string defaultEvents) {
            if(xml == null) {
                return null;
            }
            // Events are looked up under events, then event, then e; the first present attribute
            // wins even when its value is empty, and an empty value makes factoryMethod return
            // null instead of falling back to defaultEvents.
            var events = xml.HasAttribute("events") ? xml.GetAttribute("events") : null;
            if(events == null) {
                events = xml.HasAttribute("event") ? xml.GetAttribute("event") : null;
            }
            if(events == null) {
                events = xml.HasAttribute("e") ? xml.GetAttribute("e") : null;
            }
            // Conditions use the same fallback order: conditions, cond, c.
            var cond = xml.HasAttribute("conditions") ? xml.GetAttribute("conditions") : null;
            if(cond == null) {
                cond = xml.HasAttribute("cond") ? xml.GetAttribute("cond") : null;
            }
            if(cond == null) {
                cond = xml.HasAttribute("c") ? xml.GetAttribute("c") : null;
            }
            return factoryMethod(events == null ? defaultEvents : events, cond);
        }

        public TriggerInfo fromXML(XML xml) {
            return fromXML(xml, null);
        }

        public virtual TriggerInfo factoryMethod(string event_, string conditions) {
            if(event_ == null || event_.Length == 0) {
                return null;
            }
            TriggerInfo res = new TriggerInfo();
            res.init(event_, conditionsFactory.fromString(conditions));
            return res;
        }

        public virtual TriggerInfo triggerFromBuffer(ByteArray buffer) {
            // Arguments are evaluated left to right, so the buffer must hold the events string
            // before the conditions string.
            return factoryMethod(buffer.ReadString(), buffer.ReadString());
        }

    }
}
