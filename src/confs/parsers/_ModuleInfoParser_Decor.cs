/*
 * Creates a DecorObjectInfo and works out its decor type from the type and isInteractive
 * attributes.
 */
using Glib.xml;
using Brirerix.confs;
using Brirerix.confs.parsers;
using Brirerix.gameObjs.decor;
using Brirerix.items;
using Brirerix.conditions;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_Decor : _ModuleInfoParser_Base {
		public _ModuleInfoParser_Decor() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			// A missing type means "simple". Only a simple decor with isInteractive="1" is
			// upgraded to "interactive", and any explicit other type is kept as given.
			var type = xml.HasAttribute("type") ? xml.GetAttribute("type") : "simple";
			if (type == "simple" && xml.GetAttribute("isInteractive") == "1") {
				type = "interactive";
			}

			var result = new DecorObjectInfo();
			_parseObjectModuleBase(xml, result, info);

			result.DecorType = type;
			result.ModuleId = moduleId;

			return result;
		}
	}
}
