/*
 * Base description of an object UI entry with a key, a type string and a popup flag. It is filled
 * either from XML by parse or directly by factoryMethod.
 */
using Glib.xml;

namespace Brirerix.confs
{
    namespace obj_ui
    {
        public class ObjUIInfo_Base
        {
            protected string _key;
            protected string _type;
            protected bool _isPopup = true;

            public string key
            {
                get { return _key; }
            }

            public string type
            {
                get { return _type; }
            }

            public bool isPopup
            {
                get { return _isPopup; }
            }

            public static ObjUIInfo_Base factoryMethod(string key, bool isPopup=true)
            {
                var res = new ObjUIInfo_Base();
                res._key = key;
                res._type = "default";
                // The type is set to "default", which has no class in ObjUIInfo_Fct's map.
                res._isPopup = isPopup;
                return res;
            }

            public virtual void parse(XML xml)
            {
                // The popup flag is not read from XML, so it keeps the value set at construction.
                _key = xml.GetAttribute("key", (string)null);
                _type = xml.GetAttribute("type", (string)null);
            }
        }
    }
}
