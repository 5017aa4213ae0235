/*
 * Builds a MoveTargetInfo from the canMove attribute alone, without reading the base module
 * fields.
 */
using Glib.xml;
using Brirerix.gameObjs.modules;
using Brirerix.items;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_Move : _ModuleInfoParser_Base {
		public _ModuleInfoParser_Move() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			var result = new MoveTargetInfo();

			result.ModuleId = moduleId;
			// Only canMove="1" enables moving. Any other value, or a missing attribute, leaves it
			// disabled.
			result.enabled = xml.GetAttribute("canMove") == "1";

			return result;
		}
	}
}
