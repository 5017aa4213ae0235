/*
 * Per-user record used as the result type of UserInfoLoader's getAdditionalInfo calls.
 */
namespace Glib.social.api.info
{
	public class AdditionalInfo
	{
		public string uid;

		public bool app_payer;

		public bool ok_payer;

		public string balance;

		public string last_payment;

		public bool player;
	}
}
