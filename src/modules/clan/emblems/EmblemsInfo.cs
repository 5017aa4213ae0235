using System.Collections.Generic;

namespace Brirerix.modules.clan.emblems
{
	/// <summary>
	/// Emblem parts offered by the configuration, by type ("arms", "textures"); the first of a type
	/// is its default.
	/// </summary>
	public class EmblemsInfo
	{
		public const string ARMS = "arms";
		public const string TEXTURES = "textures";

		public Dictionary<string, List<int>> items = new Dictionary<string, List<int>>();

		public virtual void add(string type, int id)
		{
			List<int> list;
			if (!items.TryGetValue(type, out list))
				items[type] = list = new List<int>();
			list.Add(id);
		}

		/// <summary>EmblemItem.DEFAULT when the type has no parts.</summary>
		public virtual int getDefault_byTypes(string type)
		{
			List<int> list;
			return items.TryGetValue(type, out list) && list.Count > 0 ? list[0] : EmblemItem.DEFAULT;
		}

		public virtual EmblemItem getDefault()
		{
			EmblemItem item = new EmblemItem();
			item.arms = getDefault_byTypes(ARMS);
			item.textures = getDefault_byTypes(TEXTURES);
			return item;
		}
	}
}
