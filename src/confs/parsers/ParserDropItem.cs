/*
 * Registers drop items from XML. Every child element, whatever its tag, becomes a DropItemInfo
 * with the shared item fields, an optional award list and an optional chest animation, and is
 * passed to addDropItemInfo.
 */
using Glib.initApp;
using Glib.xml;
using Mivotix.Di;
using Brirerix.model.box;
using Brirerix.items;
using Brirerix.gui.utils;

namespace Brirerix.confs.parsers
{
	/// <summary>
	/// USING НЕ снимать неиспользуемые!!!
	/// плиииз...
	/// </summary>
	public class ParserDropItem : InfoParserItems, IXMLParser
	{
		public void parse(XML xml, string id)
        {
            if(xml == null)
            {
                throw new System.Exception("Невозможно распарсить xml равную null!!!");
            }

            DropItemInfo info;

            foreach(XML x in xml.GetChildren("*"))
            {
                info = new DropItemInfo();
                info.Type = 2;
                
                _parseItemInfo(x, info);

                // The awards come from the "list" attribute of an "awards" child, not from an
                // attribute on the item; without that child awardsList is left unset.
                if (x.HasChild("awards"))
                {
                    info.awardsList = ItemUtils.fromStringToItems(x.GetChild("awards").GetAttribute("list"));
                }

				// The animation is built when either attribute is present, and the missing one
				// takes its default. For example, asset="X" alone gives bundle "ui_chest_simple"
				// with asset "X". With neither attribute, BoxAnim stays unset.
				if(x.HasAttribute("bundle") || x.HasAttribute("asset"))
					info.BoxAnim = AssetLink.GameObjectFactoryMethod(
						x.HasAttribute("bundle") ? x.GetAttribute("bundle") : "ui_chest_simple",
						x.HasAttribute("asset") ? x.GetAttribute("asset") : "ChestAnimRuby");
                
                ItemInfoProvider.addDropItemInfo(info);
            }
		}
	}
}
