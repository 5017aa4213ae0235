using Brirerix.utils;

namespace Brirerix.social.userInfo
{
	/// <summary>
	/// The social info of a user, with the balance the social network reports for the player.
	/// </summary>
	public class UserSocialInfo : SocialInfo
	{
		public IntObject user_balance;

		public UserSocialInfo(string uid) : base(uid)
		{
		}
	}
}
