/*
 * Creates a UIObjInfo with the base fields and stores the link_key attribute as moduleKey.
 */
using Glib.xml;
using Brirerix.confs.parsers;
using Brirerix.confs;
using Brirerix.gameObjs.uiObj;
using Brirerix.items;
using Brirerix.conditions;
using Brirerix.gameObjs.modules;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_UIObject : _ModuleInfoParser_Base {
		public _ModuleInfoParser_UIObject() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			var result = new UIObjInfo();

			_parseObjectModuleBase(xml, result, info);

			result.ModuleId = moduleId;
			result.moduleKey = xml.GetAttribute("link_key");

			return result;

		}
	}
}
