/*
 * Plain data holder for frame start-up values; IFrame.init stores one and IFrame's static getters
 * read its public fields.
 */
namespace Glib.social
{
	public class FrameVars
	{
		public int app_ver;

		public int subversion;

		public int api_session_key;

		public int api_session_date;

		public int secure;

		public int mode;

		public bool is_new_player;

		public string ref_link;

		public string user_ip;

		public string browser;

		public string browser_vers;

		public string auth_key;

		public string sess_id;

		public string domain;

		public string default_address;

		public string viewer_id;

		public string api_url;

		public string app_id;

		public string api_secret;

		/// <summary>
		/// Defaults to 1, the same value as SocialNetwork.VK and IFrame.social_network's fallback.
		/// </summary>
		public int social_network = 1;
	}
}
