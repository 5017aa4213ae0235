/*
 * Integer codes 0 to 3 for the result of a Google id link.
 */
namespace Brirerix.model.google
{
	public class GoogleIdLinkState
	{
		public const int WRONG   = 0;
		public const int SUCCESS = 1;
		public const int WAIT    = 2;
		public const int CANCEL  = 3;
	}
}
