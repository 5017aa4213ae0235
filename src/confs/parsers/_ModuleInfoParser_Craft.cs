/*
 * Builds a CraftInfo with its craft group and slot list from a craft module node. The class is
 * marked Obsolete.
 */
using System;
using Glib.xml;
using Brirerix.confs.craft;
using Brirerix.items;
using Brirerix;
using Brirerix.confs.parsers;
using Brirerix.conditions;

namespace Brirerix.confs.parsers {
	[Obsolete]
	public class _ModuleInfoParser_Craft : _ModuleInfoParser_Base {
		public _ModuleInfoParser_Craft() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			CraftInfo result = new CraftInfo();
			_parseObjectModuleBase(xml, result, info);

			result.ModuleId = moduleId;
			// The craft group is looked up by craftGroupId through the context's ItemInfoProvider,
			// using 0 when the attribute is missing.
			result.CraftGroup = context.ItemInfoProvider.getCraftInfo(xml.GetAttributeInt("craftGroupId", 0));

			// Only the first <slots> child is read.
			XMLList slots = xml.GetChildren("slots")[0]["item"];

			foreach(XML slotsItem in slots) {
				CraftSlotInfo slotInfo = _parseCraftSlotInfo(slotsItem);
				// Slots are inserted at their declared index rather than appended in document
				// order.
				result.Slots.Insert(slotInfo.Index, slotInfo);

				// OpenSlotsCount counts only slots with IsDefault set, while SlotsCount counts
				// every slot.
				if (slotInfo.IsDefault) result.OpenSlotsCount++;

				result.SlotsCount++;
			}
			return result;
		}

		private CraftSlotInfo _parseCraftSlotInfo(XML xml) {
			// Only open="1" marks a slot as open. An open slot gets no cost and no conditions
			// (null for both), while a closed slot parses both.
			bool isOpen = (xml.GetAttributeInt("open", 0) == 1);

			return new CraftSlotInfo(
				xml.GetAttributeInt("index", 0),
				isOpen,
				isOpen ? null : ItemUtils.fromStringToItems(xml.GetAttribute("cost")),
				isOpen ? null : context.Conditions.fromString(xml.GetAttribute("conditions"))
			);
		}

	}
}
