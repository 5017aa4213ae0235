/*
 * Builds a TrashInfo whose input items come from the optional res attribute, followed by the base
 * module fields.
 */
using Glib.xml;
using Brirerix.confs.parsers;
using Brirerix.confs;
using Brirerix.items;
using Brirerix.conditions;
using Brirerix.gameObjs.modules;
using Brirerix.gameObjs.trash;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_Trash : _ModuleInfoParser_Base {
		public _ModuleInfoParser_Trash() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			var result = new TrashInfo();
			result.ModuleId = moduleId;

			// Without a res attribute, Input keeps the TrashInfo default instead of being parsed.
			if (xml.HasAttribute("res")) {
				result.Input = ItemUtils.fromStringToItems(xml.GetAttribute("res"));
			}

			_parseObjectModuleBase(xml, result, info);

			return result;
		}


	}
}
