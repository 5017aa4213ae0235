/*
 * Loads balancer modules from the "modules" section of XML into BalancerProxy.Infos, keyed by
 * module id. Each module has an activation trigger and an ordered list of final awards.
 */
using Glib.initApp;
using Glib.xml;
using Brirerix.confs.balancer;
using Brirerix.items;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.confs.parsers
{
    /// <summary>
	/// USING НЕ снимать неиспользуемые!!!
	/// плиииз...
	/// </summary>
	public class ParserBalanser :IXMLParser
    {
        [Inject]
        public BalancerProxy Proxy;

        [Inject]
        public TriggerInfoFactory triggerParser;

        public virtual void parse(XML xml, string id)
        {
            foreach (XML x in xml.GetChild("modules").GetChildren("module"))
            {
                BalancerInfo info = _parseBalancerInfo(x);
                Proxy.Infos[info.Id] = info;
            }
        }

        private BalancerInfo _parseBalancerInfo(XML xml)
        {
            BalancerInfo info = new BalancerInfo();
            // A repeated module id in the source replaces the earlier module in Proxy.Infos.
            info.Id = xml.GetAttributeInt("id");
            info.Activate = triggerParser.fromXML(xml.GetChild("activate"));
            
            // Each final award's index is its position among the "item" children, starting at 0,
            // so reordering the XML changes the indices.
            int index = 0;
            foreach (XML x in xml.GetChild("final_awards").GetChildren("item"))
            {
                BalancerFinalAward award = new BalancerFinalAward();
                award.index = index;
                award.awards = ItemUtils.fromStringToItems(x.GetAttribute("awards"));
                info.FinalAwards.Add(award);
                index++;
            }

            return info;
        }
    }
}
