/*
 * Empty class with only a default constructor; it holds no state or behaviour.
 */
namespace Brirerix.modules.events.controller
{
	public class EventScriptController
	{
		public EventScriptController ()
		{
		}
	}
}
