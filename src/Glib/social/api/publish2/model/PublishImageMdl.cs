/*
 * Immutable pair of an image URL and an IntRectangle area, both fixed at construction.
 */
using Glib.utils;

namespace Glib.social.api.publish2.model
{
	public class PublishImageMdl
	{
		public PublishImageMdl(string url, IntRectangle area)
		{
			this.Url = url;
			this.Area = area;
		}

		public string Url { get; }

		public IntRectangle Area { get; }
	}
}
