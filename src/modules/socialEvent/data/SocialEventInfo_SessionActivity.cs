using Brirerix.confs.parsers;
using Glib.xml;

namespace Brirerix.modules.socialEvent.data
{
	/// <summary>
	/// Session activity event: after the player played time seconds in one session.
	/// </summary>
	public class SocialEventInfo_SessionActivity : SocialEventInfo_Base
	{
		public int time;

		public override void parse(XML xml, GameModuleInfoParser parser)
		{
			base.parse(xml, parser);
			time = xml.GetAttributeInt("time");
		}
	}
}
