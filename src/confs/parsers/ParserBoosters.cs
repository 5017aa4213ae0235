/*
 * Registers booster items from XML. Every child element, whatever its tag, becomes a BoosterInfo
 * with the shared item fields, a time and a diamond cost, and is passed to addBoosterInfo.
 */
using Glib.initApp;
using Glib.xml;
using Mivotix.Di;
using Brirerix.model.box;

namespace Brirerix.confs.parsers
{
	/// <summary>
	/// USING НЕ снимать неиспользуемые!!!
	/// плиииз...
	/// </summary>
	public class ParserBoosters : InfoParserItems, IXMLParser
	{

		public void parse(XML xml, string id)
		{
            if(xml == null)
            {
                throw new System.Exception("Невозможно распарсить xml равную null!!!");
            }

            BoosterInfo info;

            foreach(XML x in xml.GetChildren("*"))
            {
                info = new BoosterInfo();
                // Type is set before _parseItemInfo, so it is already assigned when that method
                // registers the item's groups.
                info.Type = 4;
                
                _parseItemInfo(x, info);
                // Both "time" and "diamondCost" are required, because int.Parse fails on a missing
                // attribute.
                info.time = int.Parse(x.GetAttribute("time", null));
                info.diamondCost = int.Parse(x.GetAttribute("diamondCost", null));
                
                ItemInfoProvider.addBoosterInfo(info);
            }
		}
	}
}
