using Brirerix.confs.parsers;
using Glib.xml;

namespace Brirerix.modules.socialEvent.data
{
	/// <summary>
	/// Level-up event, from the level minLvl on.
	/// </summary>
	public class SocialEventInfo_LevelUp : SocialEventInfo_Base
	{
		public int minLvl;

		public override void parse(XML xml, GameModuleInfoParser parser)
		{
			base.parse(xml, parser);
			minLvl = xml.GetAttributeInt("min_lvl");
		}
	}
}
