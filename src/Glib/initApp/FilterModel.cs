using System.Collections.Generic;

namespace Glib.initApp
{
	/// <summary>
	/// A list filter from config: id, the text key of its name, and the item groups it shows.
	/// </summary>
	public class FilterModel
	{
		public string id;
		public string text_link;
		public List<int> groups = new List<int>();
	}
}
