/*
 * Builds the module info for the main academy module as a MainModuleInfo carrying only the parsed
 * condition and the given module id.
 */
using Glib.xml;
 

namespace Brirerix.confs {
   namespace parsers {
   	 	
	#region _ModuleInfoParser_AcademyMain
		
   public class _ModuleInfoParser_AcademyMain : _ModuleInfoParser_Base
	{ 
	
		 public _ModuleInfoParser_AcademyMain()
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
