/*
 * String type key for invite events, matched against EventModel_Base.type.
 */
namespace Brirerix.modules.events.data
{
	public class EventTypes
	{
		public const string INVITE = "invite";

		public EventTypes ()
		{
		}
	}
}
