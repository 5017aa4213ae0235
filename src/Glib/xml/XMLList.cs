using System.Collections.Generic;

namespace Glib.xml
{
	/// <summary>
	/// Ordered list of elements, as returned by XML.GetChildren.
	/// </summary>
	public class XMLList : List<XML>
	{
		public int Length() => Count;

		/// <summary>The children of that name of every element in the list, in order.</summary>
		public XMLList GetChildren(string name)
		{
			var result = new XMLList();
			foreach (var xml in this) result.AddRange(xml.GetChildren(name));
			return result;
		}

	}
}
