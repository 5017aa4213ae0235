using System.Collections.Generic;
using Brirerix.confs.parsers;
using Glib.xml;

namespace Brirerix.modules.socialEvent.data
{
	/// <summary>
	/// Return event: steps by absence, in rising order as in the config.
	/// </summary>
	public class SocialEventInfo_Return : SocialEventInfo_Base
	{
		public List<_SocialEventReturnInfo> info = new List<_SocialEventReturnInfo>();

		public override void parse(XML xml, GameModuleInfoParser parser)
		{
			base.parse(xml, parser);
			foreach (XML item in xml.GetChildren("item"))
			{
				_SocialEventReturnInfo step = new _SocialEventReturnInfo();
				step.key = item.GetAttribute("key");
				step.days = item.GetAttributeInt("days");
				info.Add(step);
			}
		}
	}
}
