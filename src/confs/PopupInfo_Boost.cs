/*
 * A boost popup entry with an optional title, built either from XML or by factoryMethod with type
 * boost_popup.
 */
using Glib.xml;
namespace Brirerix.confs
{
	namespace obj_ui
	{
		public class PopupInfo_Boost : ObjUIInfo_Base
		{
			public virtual string title
			{
			    get
			    {
				    return _title;
			    }
			}
			private string _title;

		    public override void parse(XML xml)
		    {
				base.parse(xml);
		        // Only overwrites the title when the attribute is present.
		        if (xml.HasAttribute("title"))
		            _title = xml.GetAttribute("title", (string)null);
		    }

            public static ObjUIInfo_Base factoryMethod(string key, string title=null)
            {
                var res = new PopupInfo_Boost();
                res._key = key;
                // This is the same key that ObjUIInfo_Fct maps to this class.
                res._type = "boost_popup";
                res._title = title;
                return res;
            }
         }
    }
}
