/*
 * Creates a plain MainModuleInfo for the ship module, holding only the base module fields and the
 * ModuleId.
 */
using Glib.xml;
using Brirerix.confs;
using Brirerix.confs.parsers;
using Brirerix.gameObjs.modules;
using Brirerix.items;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_Ship : _ModuleInfoParser_Base {
		public _ModuleInfoParser_Ship() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			var result = new MainModuleInfo();

			_parseObjectModuleBase(xml, result, info);

			result.ModuleId = moduleId;

			return result;
		}
	}
}
