/*
 * Loads market module settings from XML into MarketModuleInfo. It reads the activation trigger,
 * rebuilds the slot list from every child of "slot_info", and adds a good view for every child of
 * "view". The numeric type of a slot chooses between a plain slot and a paid slot.
 */
using Mivotix.Di;
using Brirerix.modules.market.data;
using Brirerix.confs.market;
using Brirerix.conditions;
using Brirerix.items;

namespace Brirerix.confs.parsers
{
	/// <summary>
	/// USING НЕ снимать неиспользуемые!!!
	/// плиииз...
	/// </summary>
	public class MarketModuleInfoParser
	{
		[Inject]
		public MarketModuleInfo marketModuleInfo;

		[Inject]
		public IConditionsFactory conditions;

		[Inject]
		public TriggerInfoFactory triggerParser;
				
		public virtual void parse(global::Glib.xml.XML xml)
		{
			marketModuleInfo.activate = triggerParser.fromXML(xml.GetChildren("activate")[0]);

			// A new list replaces any previous slots, so each call starts the slot list from
			// empty.
			marketModuleInfo.slots_data = new System.Collections.Generic.List<SlotData_Base>();

			// Children are matched with "*", so the tag name of a slot is ignored and only its
			// "type" matters.
			foreach(global::Glib.xml.XML xSlot in xml.GetChildren("slot_info").GetChildren("*"))
			{
				int type = int.Parse(xSlot.GetAttribute("type", null));

				SlotData_Base data = null;

				// Type 0 builds a plain slot and type 1 a paid slot; any other value throws. The
				// helpers parse "type" again from the same element.
				switch(type)
				{
					case 0:
						data = _parseSimpleSlot(xSlot);
						break;
					case 1:
						data = _parsePaySlot(xSlot);
						break;
					default:
						throw new System.Exception("MarketSlotTypes.??? " + type);
				}

				marketModuleInfo.slots_data.Add(data);
			}

			//вью товаров
			foreach(global::Glib.xml.XML x in xml.GetChildren("view").GetChildren("*"))
			{
				MarketGoodViewInfo info = new MarketGoodViewInfo();

				// Both "id" and "sale" are required, because int.Parse fails on a missing
				// attribute.
				info.id = int.Parse(x.GetAttribute("id", null));
				info.sale = int.Parse(x.GetAttribute("sale", null));


				marketModuleInfo.addGoodView(info);
			}
		}

		private SlotData_Base _parseSimpleSlot(global::Glib.xml.XML xml)
		{
			SlotData_Base data = new SlotData_Base();
			data.id = int.Parse(xml.GetAttribute("id", null));
			data.type = int.Parse(xml.GetAttribute("type", null));
			
			return data;
		}

		/// <summary>
		/// A paid slot costs exactly one item, read with fromStringToItem. Its conditions are set
		/// only when the attribute is present.
		/// </summary>
		private SlotData_Base _parsePaySlot(global::Glib.xml.XML xml)
		{
			SlotData_Pay data = new SlotData_Pay();

			data.id = int.Parse(xml.GetAttribute("id", null));
			data.type = int.Parse(xml.GetAttribute("type", null));

			data.cost = ItemUtils.fromStringToItem(xml.GetAttribute("cost", null));

			if(xml.HasAttribute("conditions"))
			{
				data.conditions = conditions.fromString(xml.GetAttribute("conditions", null));
			}

			return data;
		}
	}
}
