/*
 * Turns a balancer module element into a MainModuleInfo holding the condition read by the base
 * helper and the passed module id.
 */
using Glib.xml;

namespace Brirerix.confs {
   namespace parsers {
   	 	
		#region _ModuleInfoParser_Balancer
		
   public class _ModuleInfoParser_Balancer : _ModuleInfoParser_Base
	{ 
	
		 public _ModuleInfoParser_Balancer()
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
