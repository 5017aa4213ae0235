/*
 * Sets the injected UsersAreaInfo trigger from the first activate element; no default events are
 * passed, so an element lacking events, event and e attributes leaves the trigger null.
 */
using Mivotix.Di;
using Glib.initApp;
using Glib.xml;

namespace Brirerix.confs {
    public class UsersAreaInfoParser : IXMLParser { 
        [Inject]
        public UsersAreaInfo usersAreaInfo;

        [Inject]
        public TriggerInfoFactory triggerFactory;

        public virtual void parse(XML xml, string id) {
            usersAreaInfo.triggerInfo = triggerFactory.fromXML(xml.GetChildren("activate")[0]);
        }
    }
}
