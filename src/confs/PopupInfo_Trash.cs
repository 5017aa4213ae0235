/*
 * A trash popup entry. Its factoryMethod builds one from a key alone, with type trash_popup and
 * the popup flag left true.
 */
using Glib.xml;

namespace Brirerix.confs
{
	namespace obj_ui
	{
		public class PopupInfo_Trash : ObjUIInfo_Base
		{
		    public static ObjUIInfo_Base factoryMethod(string key)
		    {
		        var res = new PopupInfo_Trash();
		        res._key = key;
		        res._type = "trash_popup";
		        return res;
		    }
        }
	}
}
