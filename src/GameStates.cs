/*
 * String keys naming the user-location and friend-location game states.
 */
namespace Brirerix
{
	public class GameStates
	{
		public const string USER_LOCATION = "user_location";
		public const string FRIEND_LOCATION = "friend_location";
	}
}
