/*
 * Builds a list of social event info objects from model elements, picking each object's class from
 * its type attribute through a table filled in the constructor. Each new object parses its own
 * element, receiving this parser as a second argument, and is appended to the list exposed by
 * info.
 */
using System.Collections.Generic;
using Mivotix.Di;
using Glib.initApp;
using Glib.xml;
using UnityEngine;
using Brirerix.modules.socialEvent.data;
using Brirerix.conditions;
using Brirerix.modules;
using Brirerix.confs.parsers;

namespace Brirerix.confs {
    public class SocialEventParser : GameModuleInfoParser, IXMLParser { 
        private List<SocialEventInfo_Base> _info = new List<SocialEventInfo_Base>();
        /// <summary>
        /// enter_game, pay_action and posting have no subclass and use SocialEventInfo_Base
        /// directly.
        /// </summary>
        private Dictionary<string, System.Type> _map = new Dictionary<string, System.Type>();
        public SocialEventParser() {
            _map["academy_up"] = typeof(SocialEventInfo_AcademyUp);
            _map["enter_game"] = typeof(SocialEventInfo_Base);
            _map["level_up"] = typeof(SocialEventInfo_LevelUp);
            _map["pay_action"] = typeof(SocialEventInfo_Base);
            _map["posting"] = typeof(SocialEventInfo_Base);
            _map["return"] = typeof(SocialEventInfo_Return);
            _map["session_activity"] = typeof(SocialEventInfo_SessionActivity);
            _map["session_xp"] = typeof(SocialEventInfo_SessionXP);
            _map["trigger"] = typeof(SocialEventInfo_Trigger);
        }

        public virtual List<SocialEventInfo_Base> info {
            get { return _info; }
        }

        public virtual void parse(XML xml, string id) {
            var models = xml.GetChildren("model");
            foreach (XML model in models) {
                var type = model.GetAttribute("type");
                // A type missing from the table makes the dictionary lookup throw
                // KeyNotFoundException.
                var item = ClassUtils.NewInstance(_map[type]) as SocialEventInfo_Base;
                item.parse(model, this);
                // The list is never cleared, so calling parse again appends to earlier results.
                _info.Add(item);
            }
        }
    }
}
