/*
 * Loads reputation upgrades into the injected IRepInfoManager and then checks that every
 * reputation item points at an upgrade that exists. That check reads manager.items, so the
 * reputation module parser has to run first; otherwise there are no items and nothing is checked.
 */
using System;

using Mivotix.Di;

using Glib.initApp;
using Glib.xml;

using Brirerix.items;
using Brirerix.modules.rep;
using Brirerix.modules.rep.data;
using Brirerix.model.items;

namespace Brirerix.confs.parsers
{
	public class ParserReputation_Upgrades : GameModuleInfoParser, IXMLParser
	{
		[Inject] public IRepInfoManager manager;
		
		public ParserReputation_Upgrades ()
		{

		}

		public void parse(XML xml, String id)
		{
			foreach(XML upgrade in xml.GetChildren("upgrade"))
			{
				RepUpgrade repUpgrade = new RepUpgrade();
				repUpgrade.id = int.Parse(upgrade.GetAttribute("id"));

				foreach(XML level in upgrade.GetChildren("level"))
				{
					RepUpgradeLevel repLevel = new RepUpgradeLevel();
					
					repLevel.rep = int.Parse(level.GetAttribute("rep"));
					repLevel.price = ItemUtils.fromStringToItems( level.GetAttribute("price") );
					// rep, cards and index go through int.Parse, so each must be present and
					// numeric.
					repLevel.cards = int.Parse(level.GetAttribute("cards"));
					repLevel.index = int.Parse(level.GetAttribute("index"));
					
					// Level indexes must be unique within one upgrade. A repeat throws and names
					// the index.
					if(repUpgrade.levels.ContainsKey(repLevel.index))
					{
						throw new Exception("rep_upgrades.xml level dublicated. index=" + repLevel.index);
					}
					repUpgrade.levels[repLevel.index] = repLevel;
				}

				// Upgrades are keyed by id, so a repeated id replaces the earlier one.
				manager.upgrades[repUpgrade.id] = repUpgrade;
			}

			foreach(RepItem repItem in manager.items.Values)
			{
				// Any item whose upgrade id resolves to null stops loading with an exception that
				// names both ids.
				if(manager.get_upgrade(repItem.upgrade) == null)
				{
					throw new Exception("Rep item id=" + repItem.itemId + " has link to missing upgrade(" + repItem.upgrade + ")");
				}
			}

		}
		
	}
}
