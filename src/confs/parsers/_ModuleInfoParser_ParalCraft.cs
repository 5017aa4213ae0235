/*
 * Builds a ParalCraftObjectInfo with the base fields and a craft model fetched from the context's
 * ParalCraftProxy.
 */
using Glib.xml;
using Brirerix.confs;
using Brirerix.confs.parsers;
using Brirerix.model.proxy.parallel;
using Brirerix.items;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_ParalCraft : _ModuleInfoParser_Base {
		public _ModuleInfoParser_ParalCraft() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			var result = new ParalCraftObjectInfo();

			_parseObjectModuleBase(xml, result, info);

			result.ModuleId = moduleId;
			// The craft model is looked up by modelId, using 0 when the attribute is missing.
			result.ModelInfo = context.ParalCraftProxy.GetCraftInfo(xml.GetAttributeInt("modelId", 0));

			return result;
		}
	}
}
