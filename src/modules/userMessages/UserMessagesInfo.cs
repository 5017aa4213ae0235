using Brirerix.modules.posting.data;
using Glib.xml;

namespace Brirerix.modules.userMessages
{
	/// <summary>
	/// A user message from user_messages.xml: its id, the view it is shown with and an optional post.
	/// </summary>
	public class UserMessagesInfo
	{
		public int id;
		public string viewId;
		public UMPostingInfo posting;

		public virtual void fromXML(XML xml)
		{
			id = xml.GetAttributeInt("id");
			viewId = xml.GetAttribute("view");
			if (xml.HasChild("posting"))
			{
				XML postingXml = xml.GetChild("posting");
				posting = new UMPostingInfo();
				posting.key = postingXml.GetAttribute("key");
				posting.post_image = postingXml.GetAttribute("post_image");
			}
		}
	}
}
