/*
 * Base for item parsers that fills the shared fields of an ItemInfo from an XML element.
 * Subclasses call _parseItemInfo for each element, then set their own fields.
 */
using Brirerix.model.items;
using Glib.xml;
using Mivotix.Di;
using Brirerix.conditions;
using Brirerix.model.provider;

namespace Brirerix.confs.parsers
{

	public class InfoParserItems
	{
		[Inject]
		public IConditionsFactory conditions;

		[Inject]
		public IItemInfoProvider ItemInfoProvider;

		/// <summary>
		/// Reads "id" and the optional "groups" list into info, then registers the item's groups
		/// with ItemInfoProvider. Registration runs even when "groups" is absent or empty; in that
		/// case Groups is left as it was.
		/// </summary>
		protected virtual void _parseItemInfo(XML e, ItemInfo info)
		{
			info.Id = e.GetAttributeInt("id");

			string groupStr = e.GetAttribute("groups");

			if(!string.IsNullOrEmpty(groupStr))
			{
				// The split uses Su.StringSplitRegex; each piece is then turned into an int by
				// Su.stringArrayToIntList.
				string[] groupsSplit = Su.StringSplitRegex.Split(groupStr);

				if(groupsSplit.Length > 0)
				{
					info.Groups = Su.stringArrayToIntList(groupsSplit);
				}
			}

			ItemInfoProvider.registerGroups(info);
		}
	}
}
