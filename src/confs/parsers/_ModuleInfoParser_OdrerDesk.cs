/*
 * Creates a plain MainModuleInfo for the order desk module, holding only the base module fields
 * and the ModuleId.
 */
using Glib.xml;
using Brirerix.confs.parsers;
using Brirerix.confs;
using Brirerix.items;
using Brirerix.conditions;
using Brirerix.gameObjs.modules;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_OdrerDesk : _ModuleInfoParser_Base {
		public _ModuleInfoParser_OdrerDesk() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			var result = new MainModuleInfo();
			
			_parseObjectModuleBase(xml, result, info);
			
			result.ModuleId = moduleId;

			return result;
		}
	}
}
