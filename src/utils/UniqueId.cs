/*
 * Hands out increasing ids from one static counter; the first id is 1.
 */
namespace Brirerix.utils
{
	public class UniqueId 
	{
		private static int _i = 0;
		
		public static int NewId => ++_i;
	}
}
