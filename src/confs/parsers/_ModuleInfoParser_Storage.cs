/*
 * Builds a StorageModuleInfo with the base fields and a storage id.
 */
using Glib.xml;
using Brirerix.confs;
using Brirerix.confs.parsers;
using Brirerix.gameObjs.storage;
using Brirerix.gameObjs.modules;
using Brirerix.items;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_Storage : _ModuleInfoParser_Base {
		public _ModuleInfoParser_Storage() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			var result = new StorageModuleInfo();

			_parseObjectModuleBase(xml, result, info);

			result.ModuleId = moduleId;
			// Unlike GetAttributeInt with a default, int.Parse has no fallback. A non-numeric id
			// throws a FormatException.
			result.Id = int.Parse(xml.GetAttribute("id"));

			return result;
		}
	}
}
