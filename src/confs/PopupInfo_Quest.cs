/*
 * A quest popup entry with no fields beyond the base key and type.
 */
using Glib.xml;

namespace Brirerix.confs
{
    namespace obj_ui
    {
        public class PopupInfo_Quest : ObjUIInfo_Base
        {
        }
    }
}
