/*
 * Loads map region settings from XML into MapAreaInfoManager, in three independent passes. "link"
 * elements give per-region unlock conditions. "regions" groups list the cost and conditions of
 * each region. "regions_ui" groups describe how sets of regions appear in the interface.
 */
using Mivotix.Di;
using Brirerix.confs.map;
using Glib.xml;
using Glib.initApp;
using Brirerix.conditions;
using Brirerix.items;

namespace Brirerix.confs.parsers
{
	public class InfoParserRegions: IXMLParser
	{
		[Inject]
		public MapAreaInfoManager MapAreaInfoManager;

		[Inject]
		public IConditionsFactory ConditionsFactory;

		public InfoParserRegions()
		{

		}

		/// <summary>
		/// The id argument is not used; only the children of xml are read.
		/// </summary>
		public void parse(XML xml, string id)
		{
			//ссылки

			foreach(XML x in xml.GetChildren("link"))
			{
				// A missing "region" attribute gives 0. Links are stored by region id, so a later
				// link for the same region replaces an earlier one.
				int regionId = x.GetAttributeInt("region", 0);

				MapRegionLink link = new MapRegionLink();
				
				link.regionId = regionId;
				
				link.conditions = ConditionsFactory.fromString(x.GetAttribute("conditions", null));
				
				MapAreaInfoManager.RegionLinks[regionId] = link;
			}

			foreach(XML xRegionsTimer in xml.GetChildren("regions"))
			{
				MapRegionsInfo regionsInfo = new MapRegionsInfo();
				// A group without "key" gets a null key. Every group is passed to AddRegionsInfo,
				// including one with no items.
				regionsInfo.key = xRegionsTimer.GetAttribute("key", null) ;

				foreach(XML xItem in xRegionsTimer.GetChildren("item"))
				{
					MapRegionInfo regionInfo = new MapRegionInfo();
					regionInfo.id = xItem.GetAttributeInt("id", 0);
					// A missing "cost" or "conditions" attribute passes null to the converters, so
					// the result for an empty entry depends on ItemUtils and the conditions
					// factory.
					regionInfo.cost = ItemUtils.fromStringToItems(xItem.GetAttribute("cost", null));
					regionInfo.conditions = ConditionsFactory.fromString(xItem.GetAttribute("conditions", null));
					regionsInfo.items.Add(regionInfo);
				}

				MapAreaInfoManager.AddRegionsInfo(regionsInfo);
			}

			foreach(XML xRegions_ui in xml.GetChildren("regions_ui"))
			{
				MapUIRegionsInfo regionsInfo = new MapUIRegionsInfo();

				foreach (XML xItem_ui in xRegions_ui.GetChildren("item"))
				{
					MapUIRegionInfo regionInfo = new MapUIRegionInfo();
					// "regions" is a comma-separated list of ints, for example "3,4,7".
					regionInfo.regionsIDs = xItem_ui.GetAttributeIntList("regions", ',');
					regionInfo.openUi = xItem_ui.GetAttribute("open_ui", null);
					regionInfo.post_link = xItem_ui.GetAttribute("post", null);
					regionInfo.anonsUi = xItem_ui.GetAttribute("anons_ui", null);
					// A missing "desc" gets a fixed placeholder text, so desc is never null for an
					// item built here.
					if(xItem_ui.HasAttribute("desc"))
						regionInfo.desc = xItem_ui.GetAttribute("desc", null);
					else
						regionInfo.desc = "Description missing";
					regionsInfo.items.Add(regionInfo);
				}

				MapAreaInfoManager.AddUIRegionsInfo(regionsInfo);
			}
		}
	}
}
