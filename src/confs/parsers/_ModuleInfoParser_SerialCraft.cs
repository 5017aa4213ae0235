/*
 * Builds a SerialCraftInfo directly from attributes. It does not call _parseObjectModuleBase, so
 * the base module fields are not read from this node.
 */
using Glib.xml;
using Brirerix.confs.craft;
using Brirerix.confs;
using Brirerix.items;
using Brirerix.confs.parsers;
using Brirerix.gui.utils;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_SerialCraft : _ModuleInfoParser_Base {
		public _ModuleInfoParser_SerialCraft() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			var result = new SerialCraftInfo();
			
			// The Gnom asset link is made from the bundle and asset attributes.
			result.Gnom = AssetLink.GameObjectFactoryMethod(xml.GetAttribute("bundle"), xml.GetAttribute("asset"));
			result.CraftGroupId = xml.GetAttributeInt("craftGroupId", 0);
			result.StoreCapacity = xml.GetAttributeInt("store_capacity", 0);
			result.ModuleId = moduleId;
			// Missing open_slots, craftGroupId or store_capacity values each give 0. The
			// close_slots string is parsed into item lists.
			result.OpenedSlots = xml.GetAttributeInt("open_slots", 0);
			result.ClosedSlots = ItemUtils.fromStringToItems(xml.GetAttribute("close_slots"));
			
			return result;
		}
	}
}
