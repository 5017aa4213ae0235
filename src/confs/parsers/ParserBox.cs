/*
 * Loads box items from XML into BoxProxy.BoxItemInfos, keyed by item id. Each "item" element gets
 * the shared item fields, a time, an optional skip id and an award list. The first award of item
 * type 2 is kept as the box's drop award.
 */
using Glib.initApp;
using Glib.xml;
using Mivotix.Di;
using Brirerix.model.box;
using Brirerix.items;
using Brirerix.model.proxy;

namespace Brirerix.confs.parsers
{
	/// <summary>
	/// USING НЕ снимать неиспользуемые!!!
	/// плиииз...
	/// </summary>
	public class ParserBox : InfoParserItems, IXMLParser
	{
		[Inject]
		public BoxProxy BoxProxy;

		public void parse(XML xml, string id)
		{
            if(xml == null)
            {
                throw new System.Exception("Невозможно распарсить xml равную null!!!");
            }

            BoxItemInfo info;

            foreach(XML x in xml.GetChildren("item"))
            {
                info = new BoxItemInfo();
                _parseItemInfo(x, info);
                // Type is set after _parseItemInfo, so it is not yet assigned when that method
                // registers the groups.
                info.Type = 3;
                info.Time = x.GetAttributeInt("time");
                if(x.HasAttribute("skip_id"))
                {
                    info.SkipId = x.GetAttributeInt("skip_id");
                }
                
                info.Awards = ItemUtils.fromStringToItems(x.GetAttribute("awards"));
                
                if(info.Awards != null)
                {
                    foreach(ItemPoint ip in info.Awards)
                    {
                        // Only the first award with type 2 is kept. If there is none, DropAward
                        // keeps its default.
                        if(ip.type == 2)
                        {
                            info.DropAward = ip;
                            break;
                        }
                    }
                }
                
                BoxProxy.BoxItemInfos[info.Id] = info;
            }
		}
	}
}
