/*
 * Keys of the user lists, matching the factory's switch cases.
 */
namespace Brirerix.modules.users_area.data
{
	public class UserListTypes
	{
		public const string FRIENDS		= "friends";
		public const string HELP			= "help";

		public UserListTypes ()
		{
		}
	}
}
