using Glib.utils.commands;
using Brirerix.model.proxy.quests;

namespace Brirerix.controller.quests
{
    /// <summary>
    /// Has no effect: both Init and execute are empty.
    /// </summary>
    public class CmdQuestCancel : ICommand
    {
        public CmdQuestCancel() { }

        public CmdQuestCancel Init(int uid)
        {
            return this;
        }

        public void execute()
        {
        }
    }
}
