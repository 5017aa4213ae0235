/*
 * One threshold pair read from XML: the number of slots and the limit that applies from that
 * count.
 */
using Glib.xml;

namespace Brirerix.confs.labels {
    public class SlotsLimit
	{
		private int _limit = 0;
		private int _slots = 0;
		
		virtual public int limit { get { return this._limit;}}
		
		virtual public int slots { get { return this._slots;}}
		
		/// <summary>
		/// Both attributes default to 0 when missing.
		/// </summary>
		static public SlotsLimit fromXML(XML xml) {
			SlotsLimit result = new SlotsLimit();
			result._limit = xml.GetAttributeInt("limit",0);
			result._slots = xml.GetAttributeInt("slots",0);
			
			return result;
		}
	}

}
