/*
 * Turns every child of the root XML node into an ElementInfo and registers it through
 * ItemInfoProvider.addElementInfo. Each element is filled first by the inherited item parsing,
 * which this class extends with cost_id, and then with rate, diamond cost, the unique flag and its
 * cost entries.
 */
using Glib.initApp;
using Glib.xml;
using Brirerix.model.items;
using System;

namespace Brirerix.confs.parsers
{
    public class ParserElements : InfoParserItems, IXMLParser
    {

        public ParserElements()
        {
        }

        public void parse(XML xml, string id)
        {
            if (xml == null)
            {
                // A null document is rejected before any element is built, so nothing is
                // registered.
                throw new Exception("Невозможно распарсить xml равную null!!!");
            }

            // The "*" filter takes every direct child, whatever its tag, so each child is treated
            // as one element.
            XMLList elementsXML = xml.GetChildren("*");

            ElementInfo elementInfo;
            foreach (XML elementXML in elementsXML)
            {
                elementInfo = new ElementInfo();
         
                _parseItemInfo(elementXML, elementInfo);
                elementInfo.rate = elementXML.GetAttributeInt("rate", 0);
                // Type is set to 0 for every element, whatever the XML says.
                elementInfo.Type = 0;

                // When diamondCost is absent, -1 is stored in its place.
                elementInfo.DiamondCost = elementXML.GetAttributeFloat("diamondCost", -1);
                // Only the exact text "1" marks an element as unique; "true" or "yes" leave it
                // false.
                elementInfo.isUnique = elementXML.HasAttribute("is_unique") && (elementXML.GetAttribute("is_unique") == "1");

                foreach (XML costXml in elementXML.GetChildren("cost"))
                {
                    var cost = new ElementCosts();
                    // Each cost entry parses itself; no id is passed for it.
                    cost.parse(costXml, null);

                    elementInfo.addCost(cost);
                }

                ItemInfoProvider.addElementInfo(elementInfo);
            }

           
        }
        protected override void _parseItemInfo(XML xml, ItemInfo info)
        {
            base._parseItemInfo(xml, info);

            // When cost_id is absent, -1 is stored in its place.
            info.CostId = xml.GetAttributeInt("cost_id", -1);
        }
    }
}
