/*
 * Named state codes for a help request: in work 0, complete 1, timed out 2.
 */
using Mivotix.Di;

namespace Brirerix.modules.clan.data.helpRequest
{
    public class ClanHelpRequestStates
    {
        public const int WORK = 0;
        public const int COMPLETE = 1;
        public const int TIMEOUT = 2;

        public ClanHelpRequestStates()
        {
        }
    }
}
