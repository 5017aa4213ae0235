/*
 * Creates a plain MainModuleInfo for the party module, holding only the base module fields and the
 * ModuleId.
 */
using Glib.xml;
using Brirerix.confs.parsers;
using Brirerix.confs;
using Brirerix.items;
using Brirerix.conditions;
using Brirerix.gameObjs.modules;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_Party : _ModuleInfoParser_Base {
		public _ModuleInfoParser_Party() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			MainModuleInfo result = new MainModuleInfo();
			
			_parseObjectModuleBase(xml, result, info);
			
			result.ModuleId = moduleId;

			return result;
		}
	}
}
