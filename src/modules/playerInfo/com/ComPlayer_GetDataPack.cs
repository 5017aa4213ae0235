/*
 * Loads several tags of one player in parallel, one ComPlayer_GetData per tag, and gathers their
 * results into a PlayerDataPack.
 */
using System.Collections.Generic;
using Glib.commands;
using Glib.utils.commands;
using Brirerix.modules.playerInfo.info;

namespace Brirerix.modules.playerInfo.com
{
    public class ComPlayer_GetDataPack : CommandParallel<Command>
    {
        public int gid;

        public bool rewrite;

        public List<string> tags = new List<string>();

        public PlayerDataPack result;

        protected override void _addCommands()
        {
            base._addCommands();
            // result is rebuilt on each _addCommands; with null or empty tags it holds only the
            // gid and no children are added.
            result = new PlayerDataPack();
            result.gid = gid;
            if (tags != null && tags.Count > 0)
            {
                for (int i = 0; i < tags.Count; i = i + 1)
                {
                    ComPlayer_GetData command = new ComPlayer_GetData();
                    command.gid = gid;
                    command.rewrite = rewrite;
                    command.tag = tags[i];
                    Add(command);
                }
            }
        }

        protected override void _cmdComplete(Command command, int index)
        {
            base._cmdComplete(command, index);
            ComPlayer_GetData c = command as ComPlayer_GetData;
            // Every child is a ComPlayer_GetData, so the cast holds; the data is stored under the
            // child's tag.
            result.addData(c.tag, c.playerInfo);
        }
    }
}
