/*
 * Turns an XML element into the ObjUIInfo subclass chosen by its type attribute, then lets that
 * instance parse the rest of the element.
 */
using Glib.xml;
using System;
using System.Collections.Generic;

namespace Brirerix.confs
{
	namespace obj_ui
	{
		public class ObjUIInfo_Fct
		{ 
		private Dictionary<string, Type> _map = new Dictionary<string, Type>();
		
		
		public ObjUIInfo_Fct()
		{
			// A new UI entry type needs a line here, because getInfo can only create the types
			// registered in this map.
			_map["boost_popup"] = typeof(PopupInfo_Boost);
            _map["quest_popup"] = typeof(PopupInfo_Quest);
            _map["trash_popup"] = typeof(PopupInfo_Trash);
			_map["anons_window"] = typeof(ObjUIInfo_Anons);
			_map["trash_window"] = typeof(ObjUIInfo_TrashWindow);
		}
		

        public virtual ObjUIInfo_Base getInfo(XML xml)
        {
            string type = xml.GetAttribute("type", (string)null);
            // A type missing from the map makes the dictionary indexer throw KeyNotFoundException,
            // and a null type throws ArgumentNullException.
            ObjUIInfo_Base	res = ClassUtils.NewInstance(_map[type]) as ObjUIInfo_Base;
            res.parse(xml);
            return res;
        } 
       }
     }
   }
