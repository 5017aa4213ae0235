/*
 * Adds nothing to the base handler; visits run its two commands.
 */
namespace Brirerix.modules.playerInfo.handlers
{
	public class PlayerHandler_User : PlayerHandler_Base
	{
		public PlayerHandler_User()
		{
		}
	}
}
