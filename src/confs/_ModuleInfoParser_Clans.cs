/*
 * Builds a MainModuleInfo for a clans module element. The base helper fills the condition, and the
 * caller's module id is stored afterwards.
 */
using Glib.xml;

namespace Brirerix.confs {
namespace parsers {
#region _ModuleInfoParser_Clans

    public class _ModuleInfoParser_Clans : _ModuleInfoParser_Base
    {

        public _ModuleInfoParser_Clans()
        {
        }

        public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info)
        {
            var res = new MainModuleInfo();

            _parseObjectModuleBase(xml, res, info);

            res.ModuleId = moduleId;     

            return res;
        }
    }

#endregion
}
}
