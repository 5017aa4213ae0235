using Mivotix.Di;

namespace Brirerix.modules.chat.cmd
{
    /// <summary>
    /// Registers the chat commands with the injector.
    /// </summary>
    public static class CmdChatFactory
    {
        public static void setupInjections(IInjector injector)
        {
            injector.Map(typeof (CmdChatConnect));
            injector.Map(typeof (CmdChatDisconnect));
        }
    }
}
