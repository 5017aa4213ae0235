/*
 * Builds a FlipTargetInfo from the canFlip attribute alone, without reading the base module
 * fields.
 */
using Glib.xml;
using Brirerix.gameObjs.modules;
using Brirerix.items;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_Flip : _ModuleInfoParser_Base {
		public _ModuleInfoParser_Flip() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			var result = new FlipTargetInfo();

			result.ModuleId = moduleId;
			// Only the exact string "1" enables flipping. Any other value, or a missing attribute,
			// leaves it disabled.
			result.enabled = xml.GetAttribute("canFlip") == "1";

			return result;
		}
	}
}
