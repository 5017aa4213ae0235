/*
 * Plain record of a clan member's gid, timestamp, rank and index, with no behavior.
 */
using Mivotix.Di;
using org.osflash.signals;
using Glib;
using Brirerix.items;

namespace Brirerix.modules.clan.data
{
    public class ClanUser
    {
        public int gid;
        public int timestamp;

        public int rank;
        public int index;
    }
}
