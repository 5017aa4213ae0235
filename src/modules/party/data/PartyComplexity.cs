/*
 * Holds one difficulty level read from XML attributes id, awards, complex and base_rating.
 */
using System.Collections.Generic;
using Glib;
using Glib.xml;
using Brirerix.items;

namespace Brirerix.modules.party.data
{
	
	public class PartyComplexity
	{
	
		public int id;
		public List<ItemPoint> awards;
		public int complexity;
		public ItemPoint rating;

		virtual public void parse(XML xml)
		{
			id = xml.GetAttributeInt("id");
			awards = ItemUtils.fromStringToItems(xml.GetAttribute("awards"));
			// The attribute is named complex, not complexity.
			complexity = xml.GetAttributeInt("complex");
			rating = ItemUtils.fromStringToItem(xml.GetAttribute("base_rating"));
		}

	}
}
