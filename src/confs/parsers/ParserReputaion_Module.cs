/*
 * Loads reputation config into the injected IRepInfoManager. It reads the activation trigger, then
 * the groups and their items, then the house levels. Item ids must be unique across all groups,
 * and every item records its group. House levels are stored by position and fall back to a shared
 * award set on the house node.
 */
using System;
using System.Collections.Generic;

using Mivotix.Di;

using Glib.initApp;
using Glib.xml;

using Brirerix.items;
using Brirerix.model.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;

using Brirerix.modules.rep;
using Brirerix.modules.rep.data;

namespace Brirerix.confs.parsers
{
	public class ParserReputaion_Module: GameModuleInfoParser, IXMLParser
	{
		[Inject] public IRepInfoManager manager;
		
		public ParserReputaion_Module ()
		{

		}

		public void parse(XML xml, String id)
		{
			// parseActivationTrigger comes from GameModuleInfoParser and is given the whole
			// document.
			manager.activate_trigger = parseActivationTrigger(xml);
			
			XML groupsXML = xml.GetChildren("groups")[0];
			
			foreach(XML group in groupsXML.GetChildren("group"))
			{
				RepGroup repGroup = new RepGroup();
				repGroup.id = int.Parse(group.GetAttribute("id"));
				repGroup.icon = group.GetAttribute("icon");
				
				// The group is stored before its items are read, and a repeated group id replaces
				// the earlier group.
				manager.groups[repGroup.id] = repGroup;
				
				foreach(XML itemXML in group.GetChildren("item"))
				{
					RepItem repItem = parse_rep_item(itemXML);
					repItem.groupId = repGroup.id;
					// The item is added to the group's list before the duplicate check, so the
					// group already holds the id when the exception is thrown.
					repGroup.items.Add(repItem.itemId);

					if(manager.items.ContainsKey(repItem.itemId))
					{
						// An object id may appear in only one group; a second occurrence anywhere
						// throws.
						throw new Exception("RepInfoManager::groups.group.item already exist. item.id=" + repItem.itemId);
					}

					manager.items[repItem.itemId] = repItem;
				}
			}
			
			List<ItemPoint> all_houses_award = null;
			// An award on the house node itself becomes the default for every level without its
			// own award.
			if(xml.GetChild("house").HasAttribute("award"))
			{
				all_houses_award = ItemUtils.fromStringToItems( xml.GetChild("house").GetAttribute("award") );
			}
			
			int i = 0;
			foreach(XML house in xml.GetChildren("house").GetChildren("item"))
			{
				RepHouseLevel level = new RepHouseLevel();
				
				level.rep = int.Parse(house.GetAttribute("rep"));
				if(house.HasAttribute("award"))
				{
					level.award = ItemUtils.fromStringToItems( house.GetAttribute("award") );
				}
				else
				{
					// Levels that fall back to the default all hold the same list instance.
					level.award = all_houses_award;
				}
				
				if(house.HasAttribute("icon"))
				{
					level.icon = house.GetAttribute("icon");
				}
				else
				{
					level.icon = string.Empty;
				}
				
				// Levels are keyed 0, 1, 2 and so on in document order.
				manager.house.levels[i] = level;

				i++;
			}
		}
		
		private RepItem parse_rep_item(XML itemXML)
		{
			return new RepItem(){ 
				itemId = int.Parse(itemXML.GetAttribute("object")),
				upgrade = int.Parse(itemXML.GetAttribute("upgrade"))
			};
		}
		
	}
}
