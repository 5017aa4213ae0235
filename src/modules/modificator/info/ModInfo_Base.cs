using System.Collections.Generic;

using Glib.xml;

namespace Brirerix.modules.modificator.info
{
	/// <summary>
	/// Base info for a modificator action parsed from XML.
	/// </summary>
	public class ModInfo_Base
    {
        /// <summary>
        /// уникальный id действия
        /// </summary>
        public string id
        {
            get { return _id; }
        }

        public string type
        {
            get { return _type; }
        }

        /// <summary>
        /// триггеры, когда срабатывает действие
        /// </summary>
        public List<string> events
        {
            get { return _events; }
        }

        /// <summary>
        /// Прервать ли действие выше по приоритету
        /// </summary>
        public bool breakDefault
        {
            get { return _breakDefault; }
        }

        /// <summary>
        /// Not set by parse; callers fill it in.
        /// </summary>
        public int defaultExclusiveLength
        {
            get { return _defaultExclusiveLength; }
            set { _defaultExclusiveLength = value; }
        }
        
        /// <summary>
        /// id действий, играются вместе с этим, если установлен флаг Break главный режим,
        /// если они не конфликтуют между собой по слою и действию
        /// </summary>
        public HashSet<string> defaultExclusive
        {
            get { return _defaultExclusive; }
        }

        /// <summary>
        /// A missing attribute leaves id and type null and breakDefault false.
        /// </summary>
        public virtual void parse(XML xml)
        {
            _id = xml.GetAttribute("id", null);
            _type = xml.GetAttribute("type", null);
            _events = xml.GetAttributeStringList("events", ',');
            _breakDefault = xml.GetAttributeBoolean("breakDefault", false);
        }
		
		private string _id;
		
		private string _type;
		
		private List<string> _events;
		
		private bool _breakDefault;
		
		private int _defaultExclusiveLength;
		
		private HashSet<string> _defaultExclusive = new HashSet<string>();
    }
}
