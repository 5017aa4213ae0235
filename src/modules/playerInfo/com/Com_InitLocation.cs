/*
 * Requests the map for gid from the player-info bridge and, when it arrives, passes it with
 * locationType to LocationCmds.Set before completing; gid defaults to -1 and is sent as is.
 */
using Glib.utils.commands;
using Brirerix.locations;
using Brirerix.locations.cmds;
using Mivotix.Di;
using Brirerix.net.bridge;

namespace Brirerix.modules.playerInfo.com
{
    public class Com_InitLocation : AsyncCommand
    {
        [Inject]
        public ILocationCmds LocationCmds;

        [Inject]
        public INetBridge_PlayerInfo NetBridge;

        public string locationType;
        public int gid = -1;

        public override void execute()
        {
            base.execute();
            NetBridge
                .GetMap(gid)
                .addOnce(this._initLocation);
        }

        private void _initLocation(MapData map)
        {
            LocationCmds.Set(gid, map, locationType);
            _execute_complete();
        }
    }
}
