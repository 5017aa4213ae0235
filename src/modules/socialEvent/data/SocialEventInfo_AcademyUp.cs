using Brirerix.confs.parsers;
using Glib.xml;

namespace Brirerix.modules.socialEvent.data
{
	/// <summary>
	/// Academy level-up event, from the academy level minLvl on.
	/// </summary>
	public class SocialEventInfo_AcademyUp : SocialEventInfo_Base
	{
		public int minLvl;

		public override void parse(XML xml, GameModuleInfoParser parser)
		{
			base.parse(xml, parser);
			minLvl = xml.GetAttributeInt("min_lvl");
		}
	}
}
