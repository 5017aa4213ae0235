/*
 * Fills a new MetaBotModuleModel from the module XML on each parse call. It reads the activation
 * trigger, then bot, options, validate, zone and award nodes, each in document order. Condition
 * strings go through the injected conditions factory, so it must be injected before parse runs.
 */
using System.Collections.Generic;
using Glib.initApp;
using Brirerix.conditions;
using Brirerix.confs.parsers;
using Mivotix.Di;

namespace Brirerix.modules.metaBots.data
{
	public class MetaBotParser : GameModuleInfoParser, IXMLParser {

		[Inject] public IConditionsFactory conditionsFactory;

		public MetaBotModuleModel model;

		public virtual void parse(global::Glib.xml.XML xml, string id) {

			model = new MetaBotModuleModel();
			model.trigger = parseActivationTrigger(xml);

			foreach(var bot_xml in xml.GetChildren("bot")) {
				var info = new MetaBotInfo();
				info.parse(bot_xml);
				// A repeated bot key replaces the dictionary entry but still adds a second name to
				// bots_list.
				model.bots[info.key] = info;
				model.bots_list.Add(info.key);
			}

			foreach(var zone_xml in xml.GetChildren("options")) {
				var option = new MetaBotOptionModel();
				option.conditions = conditionsFactory.fromString(zone_xml.GetAttribute("conditions"));

				// Each options node must contain an info child; only the first one is read.
				var info_xml = zone_xml.GetChildren("info")[0];
				option.clicks         = info_xml.GetAttributeIntList("clicks", ',');
				// -1 marks a missing lifetime; click_timeout below uses the same rule.
				option.lifetime       = info_xml.HasAttribute("lifetime") ? info_xml.GetAttributeInt("lifetime") : -1;
				option.respawn        = info_xml.GetAttributeInt("respawn");
				option.validate_time  = info_xml.GetAttributeInt("validate_time");
				option.click_timeout  = info_xml.HasAttribute("click_timeout") ? info_xml.GetAttributeInt("click_timeout") : -1;
				
				model.options.Add(option);
			}

			if(xml.HasChild("validate")) {
				foreach(var item in xml.GetChildren("validate")) {
					_parseValidators(item, model);
				}
			}

			foreach(var zone_xml in xml.GetChildren("zone")) {
				var zone = new MetaBotZoneInfo();
				zone.key = zone_xml.GetAttribute("key");
				zone.conditions = conditionsFactory.fromString(zone_xml.GetAttribute("conditions"));

				zone.zones = zone_xml.GetAttributeStringList("zones", ',');
				foreach(var b_xml in zone_xml.GetChildren("bot")) {
					zone.bots.Add(b_xml.GetAttribute("key"));
				}

				// Zones are keyed as well, so a repeated zone key keeps only the last zone.
				model.zones[zone.key] = zone;
			}

			foreach(var awards_xml in xml.GetChildren("awards")) {
				var info = new MetaBotAwardsInfo();
				info.conditions = conditionsFactory.fromString(awards_xml.GetAttribute("conditions"));
				info.limit = awards_xml.GetAttributeInt("limit");
				foreach(var item_xml in awards_xml.GetChildren("item")) {
					var item = new MetaBotAwardItemInfo();
					item.parse(item_xml);
					info.items.Add(item);
				}
				model.awards_info.Add(info);
			}
		}

		private static Dictionary<string, int> qs;
		private void _parseValidators(global::Glib.xml.XML validate_xml, MetaBotModuleModel model) {
			// Unknown keys create no entry, so they never reach the validator command; the two
			// order keys need only the type kept by the base info.
			var type = validate_xml.GetAttribute("key");
			MetaBotValidatorInfo_Base validator = null;
			switch(type) {
				case "can_craft"        : validator = new MetaBotValidatorInfo_Craft();             break;
				case "craft_full_queue" : validator = new MetaBotValidatorInfo_CraftFullQueue();    break;
				case "plants"           : validator = new MetaBotValidatorInfo_Plants();            break;
				case "plants_full_grown": validator = new MetaBotValidatorInfo_PlantsFullGrown();   break;
				case "orders_complete"  : validator = new MetaBotValidatorInfo_Base();              break;
				case "orders_in_award"  : validator = new MetaBotValidatorInfo_Base();              break;
				case "respawn"          : validator = new MetaBotValidatorInfo_Respawn();           break;
			}

			if(validator != null) {
				validator.parse(validate_xml);
				model.validates.Add(validator);
			}
		}
	}
}
