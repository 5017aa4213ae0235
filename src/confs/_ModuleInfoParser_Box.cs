/*
 * Parses a box module element into a MainModuleInfo with its condition and the module id supplied
 * by the caller.
 */
using Glib.xml;

namespace Brirerix.confs {
   namespace parsers {
   	 	
	#region _ModuleInfoParser_Box
		
   public class _ModuleInfoParser_Box : _ModuleInfoParser_Base
	{ 
	
		 public _ModuleInfoParser_Box()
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
