/*
 * Produces a MainModuleInfo for a booster module element, keeping only the condition from the base
 * helper and the given module id.
 */
using Glib.xml;

namespace Brirerix.confs {
   namespace parsers {
   	 	
	#region _ModuleInfoParser_Booster
		
   public class _ModuleInfoParser_Booster : _ModuleInfoParser_Base
	{ 
	
		 public _ModuleInfoParser_Booster()
		{
		}
		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info)
		{
			var res = new MainModuleInfo();
				_parseObjectModuleBase(xml,res,info );

			res.ModuleId = moduleId;	
			
            return res ;
		}
	}
	
 #endregion 	
}
}
