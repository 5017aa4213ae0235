using Brirerix.modules.chat.data;
using Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.modules.chat.cmd
{
    /// <summary>
    /// Connects the room once the chat module is ready.
    /// </summary>
    public class CmdChatConnect : Command
    {
        [Inject] public ChatModule chat;

        public RoomId roomId;

        public override void execute()
        {
            if (chat.IsReady && roomId != null)
                chat.connect(roomId);
        }
    }
}
