/*
 * Fills AcademyProxy from the academy XML. It reads the activation trigger, the per-item settings,
 * an optional box mediator, the level rewards, the star item and the box defaults. Every section
 * except "mediator" is required and is read with GetChild without a null check.
 */
using Glib.initApp;
using Glib.xml;
using Brirerix.items;
using Brirerix.model.academy;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.confs.parsers
{
    /// <summary>
	/// USING НЕ снимать неиспользуемые!!!
	/// плиииз...
	/// </summary>
	public class ParserAcademy: GameModuleInfoParser, IXMLParser
    {
        [Inject]
        public AcademyProxy Proxy;

		[Inject]
		public ItemAccessProvider ItemAccessProvider;

		public void parse(XML xml, string id)
		{
			// The trigger is read from the root element itself.
			Proxy.ActivateTrigger = parseActivationTrigger(xml);

			XML xItems = xml.GetChild("items");
			foreach (XML x in xItems.GetChildren("item"))
			{
				AcademyItemInfo item = new AcademyItemInfo();
				item.Id = x.GetAttributeInt("itemId");
				item.UpgradeId = x.GetAttributeInt("upgrade");

                if(x.HasAttribute("free"))
                {
                    item.IsFree = x.GetAttributeBoolean("free");
                }

				// Items are keyed by itemId, so a repeated id replaces the earlier entry.
				Proxy.ItemsInfos[item.Id] = item;

				// The start level is looked up from ItemAccessProvider at parse time, with 0
				// passed as the second argument.
				item.CachedStartLevel = this.ItemAccessProvider.GetLevel(item.Id, 0);
			}

			XML xMediator = xml.GetChild("mediator");
			// The mediator section is optional. Without it, the BoxMediator fields of Proxy keep
			// their values.
			if (xMediator != null)
			{
				Proxy.BoxMediatorId = xMediator.GetAttributeInt("id");
				Proxy.BoxMediatorCellX = xMediator.GetAttributeInt("cellX");
                Proxy.BoxMediatorCellY = xMediator.GetAttributeInt("cellY");
			}

			XML xLevels = xml.GetChild("levels");
			foreach (XML x in xLevels.GetChildren("level"))
			{
				AcademyLevelInfo info = new AcademyLevelInfo();
				info.Level = x.GetAttributeInt("value");
				info.Stars = x.GetAttributeInt("stars");
				info.Awards = ItemUtils.fromStringToItems(x.GetAttribute("award"));

                // ViewAwards defaults to a separate copy of Awards, so changing one list does not
                // change the other. If Awards is null and there is no "view_award", ViewAwards is
                // left unset.
                if(x.HasAttribute("view_award"))
                {
                    info.ViewAwards = ItemUtils.fromStringToItems(x.GetAttribute("view_award"));
                }
                else if(info.Awards != null)
                {
                    info.ViewAwards = new System.Collections.Generic.List<ItemPoint>(info.Awards);
                }

				// Levels are appended in document order, not sorted by their "value".
				Proxy.Levels.Add(info);
			}

			Proxy.Star = ItemUtils.fromStringToItem(xml.GetChild("star").GetAttribute("item"));

			XML xBox = xml.GetChild("box");
			Proxy.BoxInfo = new AcademyBoxInfo();
			// "default_values" is a comma-separated list of ints.
			Proxy.BoxInfo.Values = xBox.GetAttributeIntList("default_values", ',');
			Proxy.BoxInfo.Inc = xBox.GetAttributeInt("inc");
		}
    }
}
