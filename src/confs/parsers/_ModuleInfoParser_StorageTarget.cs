/*
 * Builds a StorageTargetInfo from the canStore attribute alone, without reading the base module
 * fields.
 */
using Glib.xml;
using Brirerix.gameObjs.modules;
using Brirerix.items;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_StorageTarget : _ModuleInfoParser_Base {
		public _ModuleInfoParser_StorageTarget() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			var result = new StorageTargetInfo();

			result.ModuleId = moduleId;
			// Only canStore="1" enables storing. Any other value, or a missing attribute, leaves
			// it disabled.
			result.enabled = xml.GetAttribute("canStore") == "1";

			return result;
		}
	}
}
