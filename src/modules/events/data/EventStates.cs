/*
 * Integer state codes for an event: waiting, executing and ended.
 */
namespace Brirerix.modules.events.data
{
	public class EventStates
	{
		public static int WAIT = 0;
		public static int EXECUTE = 1;
		public static int ENDED = 2;

		public EventStates ()
		{
		}
	}
}
