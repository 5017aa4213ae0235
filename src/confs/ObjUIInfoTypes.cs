/*
 * String type keys for object UI entries. ObjUIInfo_Fct maps the same strings to the classes it
 * creates.
 */
namespace Brirerix.confs
{
    namespace obj_ui
    {
        public class ObjUIInfoTypes
        {
            public const string BOOST_POPUP = "boost_popup";
            public const string QUEST_POPUP = "quest_popup";
            public const string TRASH_POPUP = "trash_popup";
            public const string ANONS_WINDOW = "anons_window";
            public const string TRASH_WINDOW = "trash_window";
        }
    }
}
