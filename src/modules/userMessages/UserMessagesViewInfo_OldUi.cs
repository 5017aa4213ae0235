using Glib.xml;

namespace Brirerix.modules.userMessages
{
	/// <summary>
	/// A message window of the old interface: header, text and picture links.
	/// </summary>
	public class UserMessagesViewInfo_OldUi : UserMessagesViewInfo_Base
	{
		public string head;
		public string text;
		public string image;

		public override void parse(XML xml)
		{
			base.parse(xml);
			head = xml.GetAttribute("head");
			text = xml.GetAttribute("text");
			image = xml.GetAttribute("image");
		}
	}
}
