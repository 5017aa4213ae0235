/*
 * One award entry read from XML: the awards attribute becomes an item list and timeout is read as
 * an integer.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.objects;

namespace Brirerix.modules.metaBots.data
{
	public class MetaBotAwardItemInfo {

		public List<ItemPoint> awards;
		public int             timeout;

		public virtual void parse(global::Glib.xml.XML xml) {

			awards    = ItemUtils.fromStringToItems(xml.GetAttribute("awards"));
			timeout   = xml.GetAttributeInt("timeout");
		}
	}

}
