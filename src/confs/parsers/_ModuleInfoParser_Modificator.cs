/*
 * Builds a ModificatorInfo from an optional <catalyst> child and the <target> entries, and
 * attaches the result to the owning ObjectInfo.
 */
using Glib.xml;
using Brirerix.confs;
using Brirerix.confs.parsers;
using Brirerix.gameObjs.modules;
using Brirerix.items;
using Brirerix.conditions;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_Modificator : _ModuleInfoParser_Base {
		public _ModuleInfoParser_Modificator() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			var result = new ModificatorInfo ();

			_parseObjectModuleBase(xml, result, info);

			result.ModuleId = moduleId;

			// The catalyst events and conditions are each set only when present. Otherwise they
			// keep the ModificatorInfo defaults.
			if (xml.HasChild ("catalyst")) {
				XML childCatalyst = xml.GetChild ("catalyst");

				if (childCatalyst.HasAttribute ("events")) {
					result.eventCatalyst = childCatalyst.GetAttribute ("events");
				}
				
				if (childCatalyst.HasAttribute ("conditions")) {
					result.catalystConditions = this.context.Conditions.fromString(childCatalyst.GetAttribute ("conditions"));
				}
			}
			
			// Each <target> becomes one entry with its id (0 if missing) and its parsed cond
			// string. InfoParserGameObjects later maps each entry id to this object.
			foreach (var xmlItem in xml.GetChildren("target")) {
				result.addEntry(new ModificatorInfoEntry(
					xmlItem.GetAttributeInt("id", 0),
					this.context.Conditions.fromString(xmlItem.GetAttribute("cond"))
				));
			}
			info.ModificatorInfo = result;

			return result;
		}
	}
}
