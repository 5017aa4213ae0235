/*
 * Builds a MainModuleInfo from an academy module element. The base helper reads the condition,
 * then the given module id is stored.
 */
using Glib.xml;

namespace Brirerix.confs {
   namespace parsers {
   	 	
		#region _ModuleInfoParser_Academy
		
   public class _ModuleInfoParser_Academy : _ModuleInfoParser_Base
	{ 
	
		 public _ModuleInfoParser_Academy()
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
