/*
 * Command that completes synchronously in execute; gid defaults to -1, and reset adds nothing to
 * the base reset.
 */
using Glib.utils.commands;

namespace Brirerix.modules.playerInfo.com
{
    public class Comm_InitFriendsAva : AsyncCommand
    {
        public int gid = -1;

        public override void execute()
        {
            base.execute();
            _onOpened();
        }

        private void _onOpened()
        {
            _execute_complete();
        }

        public override void reset()
        {
            base.reset();
        }
    }
}
