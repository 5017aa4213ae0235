/*
 * Describes an announcement window entry read from XML: the base key and type plus info text,
 * title and an image link. It is not a popup.
 */
using Glib.xml;

namespace Brirerix.confs
{
    namespace obj_ui
    {
        public class ObjUIInfo_Anons : ObjUIInfo_Base
        {
            public ObjUIInfo_Anons()
            {
                // Overrides the base default so this window is not treated as a popup. Parse does
                // not touch this flag.
                _isPopup = false;
            }

            public virtual string textInfo
            {
                get
                {
                    return _textInfo;
                }
            }
            private string _textInfo;

            public virtual string textTitle
            {
                get
                {
                    return _textTitle;
                }
            }
            private string _textTitle;

            public virtual string imgLink
            {
                get
                {
                    return _imgLink;
                }
            }
            private string _imgLink;

            public override void parse(XML xml)
            {
                // Base parse runs first to read key and type. Each attribute here is read with
                // null as the fallback value.
                base.parse(xml);
                _textInfo = xml.GetAttribute("info", (string)null);
                _textTitle = xml.GetAttribute("title", (string)null);
                _imgLink = xml.GetAttribute("link", (string)null);
            }
        }
    }
}
