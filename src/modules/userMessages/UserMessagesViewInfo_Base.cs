using Glib.xml;

namespace Brirerix.modules.userMessages
{
	/// <summary>
	/// How a user message is shown; key is what messages name in their view attribute.
	/// </summary>
	public class UserMessagesViewInfo_Base
	{
		public string key;

		public virtual void parse(XML xml)
		{
			key = xml.GetAttribute("key");
		}
	}
}
