/*
 * Two pairs of codes with the same values: payment type free 0 and pay 1, and request kind academy
 * 0 and party 1, which the request subclasses pass as their type.
 */
using Mivotix.Di;

namespace Brirerix.modules.clan.data.helpRequest
{
    public class ClanHelpsType
    {
        public const int HELP_TYPE_FREE = 0;
        public const int HELP_TYPE_PAY = 1;
        public const int ACADEMY = 0;
        public const int PARTY = 1;

        public ClanHelpsType()
        {
        }
    }
}
