/*
 * One invite level: a brend string and an exchange whose cost counts toward the levels above it.
 */
namespace Brirerix.modules.events.data
{
	public class InviteLevelModel
	{
        public string brend;
        public EventExchangeModel exchange;

        public InviteLevelModel()
		{
		}
	}
}
