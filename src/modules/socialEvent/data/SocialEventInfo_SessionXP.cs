using Brirerix.confs.parsers;
using Glib.xml;

namespace Brirerix.modules.socialEvent.data
{
	/// <summary>
	/// Session experience event: after the player earned xp experience in one session.
	/// </summary>
	public class SocialEventInfo_SessionXP : SocialEventInfo_Base
	{
		public int xp;

		public override void parse(XML xml, GameModuleInfoParser parser)
		{
			base.parse(xml, parser);
			xp = xml.GetAttributeInt("xp");
		}
	}
}
