/*
 * Display name link, icon and cost for one clan rank or status entry.
 */
using Mivotix.Di;

namespace Brirerix.modules.clan.data
{
    public class ClanStatusInfo
    {
        public ClanStatusItem id;
        public string nameLink;
        public string icon;
        public int cost;
    }
}
