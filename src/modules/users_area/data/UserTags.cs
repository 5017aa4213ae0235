/*
 * Tag names for user items; CLIENT marks the player's own entry.
 */
namespace Brirerix.modules.users_area.data
{
	public class UserTags
	{
		public const string APP				= "app";
		public const string PLAYERS			= "players";
		public const string CLIENT			= "client";

		public const string FRIENDS			= "friends";

		public UserTags ()
		{
		}
	}
}
