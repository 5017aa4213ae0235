/*
 * Builds AnimalInfo from a module element, adding a note and a recipe looked up by id in the
 * parser context's recipes proxy.
 */
using Glib.xml;
using Brirerix.model.proxy.farms;

namespace Brirerix.confs {
   namespace parsers {


		#region _ModuleInfoParser_Animal

   public class _ModuleInfoParser_Animal : _ModuleInfoParser_Base
	{

		 public _ModuleInfoParser_Animal()
		{
		}
		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info)
		{
			var res = new AnimalInfo();
		    // Set before the base helper runs, so animals get no view when the location is built.
		    res.CreateViewOnLocationBuild = false;
			_parseObjectModuleBase(xml,res,info );

			res.ModuleId = moduleId;
			
			res.Note = xml.GetAttribute("note", (string)null);
			// int.Parse throws when the recipe attribute is absent or not a number.
			res.Recipe = context.RecipesProxy.GetRecipeInfo(int.Parse(xml.GetAttribute("recipe", (string)null)));
			return res ;
		}
	}

 #endregion
}
}
