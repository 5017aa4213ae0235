/*
 * Parses a character module element into a MainModuleInfo carrying the condition read by the base
 * helper and the given module id.
 */
using Glib.xml;

namespace Brirerix.confs {
namespace parsers {
#region _ModuleInfoParser_Char

   public class _ModuleInfoParser_Char : _ModuleInfoParser_Base
   { 
	
	 public _ModuleInfoParser_Char()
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
