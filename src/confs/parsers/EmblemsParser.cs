using Glib.initApp;
using Glib.xml;
using Brirerix.modules.clan.emblems;
using Mivotix.Di;

namespace Brirerix.confs.parsers
{
	/// <summary>
	/// Reads the emblem parts offered to clans: each child of the root is a part type ("arms",
	/// "textures") listing its parts by id in order, the first being that type's default.
	/// </summary>
	public class EmblemsParser : IXMLParser
	{
		[Inject]
		public EmblemsInfo info;

		public void parse(XML xml, string id)
		{
			foreach (XML type in xml.Children())
			{
				foreach (XML item in type.Children())
				{
					info.add(type.Name(), item.GetAttributeInt("id"));
				}
			}
		}
	}
}
