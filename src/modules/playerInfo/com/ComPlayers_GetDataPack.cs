/*
 * Loads the same tags for many players in parallel, one ComPlayer_GetDataPack per gid, collecting
 * each finished pack into result.
 */
using System.Collections.Generic;
using Glib.commands;
using Glib.utils.commands;
using Brirerix.modules.playerInfo.info;

namespace Brirerix.modules.playerInfo.com
{
    public class ComPlayers_GetDataPack : CommandParallel<Command>
    {
        public List<int> gids;

        public List<string> tags = new List<string>();

        public bool rewrite;

        public List<PlayerDataPack> result;

        protected override void _addCommands()
        {
            base._addCommands();
            // Both lists must be non-empty, or no children are added.
            if (tags != null && tags.Count > 0 && gids != null && gids.Count > 0)
            {
                foreach (int gid in gids)
                {
                    ComPlayer_GetDataPack command = new ComPlayer_GetDataPack();
                    command.gid = gid;
                    command.rewrite = rewrite;
                    // All children share this one tags list.
                    command.tags = tags;
                    Add(command);
                }
            }
        }

        protected override void _cmdComplete(Command command, int index)
        {
            // Created on the first completion, so result stays null if no child completes; packs
            // are appended as children finish, so match them by PlayerDataPack.gid rather than by
            // position.
            if (result == null)
            {
                result = new List<PlayerDataPack>();
            }

            base._cmdComplete(command, index);
            ComPlayer_GetDataPack c = command as ComPlayer_GetDataPack;
            result.Add(c.result);
        }
    }
}
