namespace Brirerix.modules.posting.data
{
	/// <summary>
	/// The wall post a user message offers: its bonus key and the picture.
	/// </summary>
	public class UMPostingInfo
	{
		public string key;
		public string post_image;
	}
}
