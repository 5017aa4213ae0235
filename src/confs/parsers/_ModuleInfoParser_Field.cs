/*
 * Creates a FieldInfo with the base module fields and the ShopGoodsIds taken from the targets
 * attribute.
 */
using Glib.xml;
using Brirerix.confs;
using Brirerix.confs.parsers;
using Brirerix.model.proxy.plant;
using Brirerix.items;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_Field : _ModuleInfoParser_Base {
		public _ModuleInfoParser_Field() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			var result = new FieldInfo();
			
			_parseObjectModuleBase(xml, result, info);

			result.ModuleId = moduleId;
			// The targets attribute is read as an int array and stored as the shop goods ids.
			result.ShopGoodsIds = xml.GetAttributeIntArray("targets");

			return result;
		}

	}
}
