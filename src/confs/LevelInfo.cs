/*
 * Level config built from an XML node: the level index, XP thresholds, the awards and the items
 * that open at this level.
 */
using System.Collections.Generic;
using Brirerix.items;
using Glib.xml;

namespace Brirerix.confs {
	public class LevelInfo {

		private int _index;
		private int _needXp;
		private int _borderXp;
		private List<ItemPoint> _awards;
		private List<ItemPoint> _newItems;

		virtual public int index { get { return _index; } }

		virtual public int need_xp { get { return _needXp; } }

		virtual public int border_xp { get { return _borderXp; } }

		virtual public List<ItemPoint> awards { get { return _awards; } }
		virtual public List<ItemPoint> newItems { get { return _newItems; } }
		
		/// <summary>
		/// A null node gives null. The numeric attributes default to 0 when missing. newItems stays
		/// null unless "new_items" is present, while awards is always parsed from "bonus".
		/// </summary>
		static public LevelInfo fromXML(XML xml) {
			if(xml == null) {
				return null;
			}
			LevelInfo result = new LevelInfo();
			result._index= xml.GetAttributeInt("value", 0);
			result._needXp = xml.GetAttributeInt("need_xp",0);
			result._borderXp = xml.GetAttributeInt("border_xp",0);
			result._awards = ItemUtils.fromStringToItems(xml.GetAttribute("bonus"));
			if(xml.HasAttribute("new_items")) {
				result._newItems = ItemUtils.fromStringToItems(xml.GetAttribute("new_items"));
			}
			return result;
		}
		
		/// <summary>
		/// Describes the level for logs. newItems is not part of the text.
		/// </summary>
		virtual public string toString() {
			return "LevelsItem::toString index=" + this._index + " / needXp=" + this._needXp + " / borderXp=" + this._borderXp + " / awards=" + this._awards;
		}
	}
}
