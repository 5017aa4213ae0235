/*
 * Reads the activate node and stores the trigger built from it as the quest access trigger in the
 * injected QuestProxy.
 */
using Glib.initApp;
using Brirerix.model.proxy.quests;
using Glib.xml;
using Mivotix.Di;

namespace Brirerix.confs.parsers
{
    public class ParserQuests : IXMLParser
    {
        [Inject]
        public QuestProxy Proxy;
        [Inject]
        public TriggerInfoFactory TriggerParser;

        public void parse(XML xml, string id)
        {
            var activateXml = xml.GetChild("activate");
            Proxy.AccessTrigger = TriggerParser.fromXML(activateXml);
        }
    }
}
