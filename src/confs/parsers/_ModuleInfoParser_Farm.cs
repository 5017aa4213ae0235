/*
 * Builds a FarmInfo with its limit, animal id, prices and per-state slot views, and links the
 * animal to the farm object in the shared AnimalProxy.
 */
using Glib.xml;
using Brirerix.confs;
using Brirerix.confs.parsers; 
using Brirerix.items;
using Brirerix.model.proxy.farms;
using Brirerix.gui.utils;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_Farm : _ModuleInfoParser_Base {
		public _ModuleInfoParser_Farm() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			var result = new FarmInfo();
			_parseObjectModuleBase(xml, result, info);

			result.ModuleId = moduleId;
			result.Limit = xml.GetAttributeInt("limit");
			result.AnimalId = xml.GetAttributeInt("animalId");
			
			result.Prices = xml.GetAttributeIntList("price");
			
			foreach(var i in xml.GetChildren("slot_view")) {
				var model =  new FarmSlotViewInfo();
				
				model.slotState = i.GetAttribute("slot_state");
				// The asset link for the slot is made from its bundle and prefab attributes.
				model.Asset = AssetLink.GameObjectFactoryMethod(i.GetAttribute("bundle"), i.GetAttribute("prefab"));
				model.AnimationNames = i.GetAttributeStringList("animations");
				
				// Slot views are keyed by slot_state, so a later view with the same state replaces
				// the earlier one.
				result.SlotsView[model.slotState] = model;
			}
			
			// Records animal id → farm object id in AnimalProxy. This lets code elsewhere find the
			// farm from the animal.
			context.AnimalProxy.AnimalToFarmMap.Add(result.AnimalId, info.Id);

			return result;
		}

	}
}
