/*
 * Common base for module parsers. Subclasses override parse and call _parseObjectModuleBase to
 * fill the shared condition field. The context must be assigned before parse runs, because the
 * helper reads its condition parser.
 */
using System;
using Glib.xml;

namespace Brirerix.confs {
   namespace parsers{
 
 #region _InfoParser_Base
    public class _ModuleInfoParser_Base
    {
    	public InfoParserGameObjectsContext	context = null;
    	public _ModuleInfoParser_Base() {
    	}
    	protected void _parseObjectModuleBase(XML xml, ObjectModuleInfo m, ObjectInfo info )
		{
			m.MainCondition = context.Conditions.fromXML( xml );
		}
    	
		public virtual ObjectModuleInfo parse( XML xml, ModuleId moduleId, ObjectInfo info ) {
		    // Reaching this means a module type has a parser without its own parse override.
		    throw new Exception("Method should be override!");
		}   	
		
	}

	#endregion    	

}
}
