/*
 * Image, size, text and link data that one posting publish needs.
 */
namespace Brirerix.modules.posting.data {
	public class PostingPublishProps {
		public string fon_link;

		public int fon_size_x;

		public int fon_size_y;

		public string text;

		public string uid;

		public string postingKey;

		public string postingUrl;

		public PostingPublishProps()
		{
		}

		/// <summary>
		/// Example: uid "a", link "x", 992 by 688, text "t" gives "(a)fon=x [992,688] t".
		/// </summary>
		public virtual string toString()
		{
			return "(" + this.uid + ")fon=" + fon_link + " [" + fon_size_x + "," + fon_size_y + "] " + text;
		}
	}
}
