/*
 * Integer invite states stored in InviteModel.state: ACTUAL is still pending handling, and HANDLED
 * is finished.
 */
namespace Brirerix.modules.invites.data
{
	public class InviteStates
	{
		public const int ACTUAL =0;
		public const int HANDLED =1;
	}
}
