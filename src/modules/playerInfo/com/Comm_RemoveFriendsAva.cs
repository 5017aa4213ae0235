/*
 * Synchronous Command whose execute only calls the base execute.
 */
using Glib.utils.commands;

namespace Brirerix.modules.playerInfo.com
{
    public class Comm_RemoveFriendsAva : Command
    {
        public override void execute()
        {
            base.execute();
        }
    }
}
