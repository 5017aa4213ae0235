/*
 * Disconnects the room through ChatModule. A null roomId is ignored, and ChatModule ignores rooms
 * it has not connected.
 */
using Brirerix.modules.chat.data;
using Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.modules.chat.cmd
{
    public class CmdChatDisconnect : Command
    {
        [Inject] public ChatModule chat;

        public RoomId roomId;

        public override void execute()
        {
            if (roomId != null)
                chat.disconnect(roomId);
        }
    }
}
