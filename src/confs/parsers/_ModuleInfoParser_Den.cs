/*
 * Creates a plain MainModuleInfo for the den module with the base module fields and the ModuleId.
 */
using Glib.xml;
using Brirerix.confs;
using Brirerix.confs.parsers;
using Brirerix.items;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_Den : _ModuleInfoParser_Base {
		public _ModuleInfoParser_Den() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {

			var result = new MainModuleInfo();
			_parseObjectModuleBase(xml, result, info);

			result.ModuleId = moduleId;

			return result;
		}
	}
}
