/*
 * Builds a PlantInfo with its type, its recipe from RecipesProxy, and its replacement settings.
 * The replace attribute is required.
 */
using System;
using Glib.xml;
using Brirerix.confs;
using Brirerix.confs.parsers;
using Brirerix.model.proxy.plant;
using Brirerix.items;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_Plant : _ModuleInfoParser_Base {
		public _ModuleInfoParser_Plant() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			PlantInfo result = new PlantInfo();

			string plantType = xml.GetAttribute("plantType");
			// A missing plantType gives "simple". This is set before the base fields are parsed.
			result.PlantType = plantType ?? "simple";

			_parseObjectModuleBase(xml, result, info);

			result.ModuleId = moduleId;

			result.Recipe = context.RecipesProxy.GetRecipeInfo(xml.GetAttributeInt("recipeId", 0));

			// ReplaceCount and FinalObjectId are set only when their attributes exist. Otherwise
			// they keep the PlantInfo defaults.
			if (xml.HasAttribute("replaceCount")) {
				result.ReplaceCount = xml.GetAttributeInt("replaceCount");
			}

			// A plant without a replace attribute stops parsing with an exception that names the
			// owning object's id.
			if (!xml.HasAttribute("replace")) {
				throw new System.Exception("replace not set for plant id:"+info.Id);
			} else {
				result.ReplaceObjectId = xml.GetAttributeInt("replace");
			}

			if (xml.HasAttribute("replaceOnCount")) {
				result.FinalObjectId = xml.GetAttributeInt("replaceOnCount");
			}

			return result;
		}
	}
}
