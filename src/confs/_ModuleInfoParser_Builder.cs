/*
 * Builds BuilderInfo from a module element: the shared condition, a button link with a fallback,
 * and one slot per slot child. Each slot has its own condition string and resource items.
 */
using Glib.xml;
using Brirerix.gameObjs.builders;
using Brirerix.items;

namespace Brirerix.confs {
   namespace parsers {


   public class _ModuleInfoParser_Builder : _ModuleInfoParser_Base
	{

		 public _ModuleInfoParser_Builder()
		{
		}
		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info)
		{
			var res = new BuilderInfo();
				_parseObjectModuleBase(xml,res,info );

			res.ModuleId    = moduleId;
			res.BtnLink = xml.GetAttribute("btn_link", "UI.builder.btn_open");

			foreach(var slotXml in xml.GetChildren("slot")){
                var slot = new BuilderSlotInfo( int.Parse(slotXml.GetAttribute("index", (string)null)), context.Conditions.fromString(slotXml.GetAttribute("cond", (string)null)),
                    ItemUtils.fromStringToItems(slotXml.GetAttribute("res", (string)null)) );
                // Each slot goes to the position named by its index attribute, not by the order of
                // the children.
                res.Slots.Insert(slot.index, slot);

			}

			return res;
		}
	}

}
}
