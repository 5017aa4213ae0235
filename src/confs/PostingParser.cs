/*
 * Reads a posting module config: the activation trigger comes from the inherited
 * parseActivationTrigger, then each item element maps its type attribute to a conditions group
 * built by the injected factory and written into the injected PostingModuleModel.
 */
using Mivotix.Di;
using Glib.initApp;
using Glib.xml;
using Brirerix.modules.posting;
using Brirerix.modules;
using Brirerix.confs.parsers;
using Brirerix.conditions;

namespace Brirerix.confs {
	public class PostingParser : GameModuleInfoParser, global::Glib.initApp.IXMLParser {
        [Inject]
        public PostingModuleModel module;
        
        [Inject]
        public IConditionsFactory cond_factory;
        
        public virtual void parse(XML xml, string id) {
			module.activate_trigger = parseActivationTrigger(xml);
			var xmls = xml.GetChildren("item");
			foreach (XML item in xmls) {
                var type = item.GetAttribute("type");
                var conditions = cond_factory.fromString(item.GetAttribute("conditions"));
                module.conditions[type] = conditions;
            }
        }
	}
}
