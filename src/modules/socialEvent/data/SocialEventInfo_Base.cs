using Brirerix.confs.parsers;
using Glib.xml;

namespace Brirerix.modules.socialEvent.data
{
	/// <summary>
	/// A social event model from the config: its type and the key it is reported under.
	/// </summary>
	public class SocialEventInfo_Base
	{
		public string type;
		public string key;

		/// <summary>
		/// The parser gives access to its trigger parser.
		/// </summary>
		public virtual void parse(XML xml, GameModuleInfoParser parser)
		{
			type = xml.GetAttribute("type");
			key = xml.GetAttribute("key");
		}
	}
}
