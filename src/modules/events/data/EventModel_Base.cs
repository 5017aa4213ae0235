/*
 * Config fields shared by all events; type selects which controller and state class are built.
 */
using Brirerix.confs;

namespace Brirerix.modules.events.data
{
	public class EventModel_Base
	{
		public int id = 0;
		public string type = null;
		public int lifetime = 0;

		public TriggerInfo trigger = null;
	}
}
