/*
 * Parses a trigger-driven social event: first the base attributes, then the trigger child through
 * the parser's trigger parser. Without that child, trigger stays null.
 */
using Brirerix.confs;
using Brirerix.confs.parsers;
using Glib.xml;

namespace Brirerix.modules.socialEvent.data
{
	/// <summary>
	/// Event reported when its trigger fires.
	/// </summary>
	public class SocialEventInfo_Trigger : SocialEventInfo_Base
	{
		public TriggerInfo trigger;

		public override void parse(XML xml, GameModuleInfoParser parser)
		{
			base.parse(xml, parser);
			if (xml.HasChild("trigger"))
				trigger = parser.triggerParser.fromXML(xml.GetChild("trigger"));
		}
	}
}
