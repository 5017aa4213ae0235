/*
 * Clan admission type codes. ANY (-1) is left out of all, which builds a new three-item list on
 * every read.
 */
using System.Collections.Generic;

namespace Brirerix.modules.clan
{
    public class ClansType
    {
        public const int ANY = -1;
        public const int FREE = 0;
        public const int INVITE = 1;
        public const int REQUEST = 2;

        public static List<int> all =>
        new List<int>()
        {
            FREE,
            INVITE,
            REQUEST
        };
    }
}
