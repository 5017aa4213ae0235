/*
 * Closes the UI roots tagged Pickout. Init only returns the command so that it can be chained.
 */
using Brirerix.gui.core;
using Mivotix.Di;

namespace Brirerix.controller.pickout
{
    public class CmdHidePickout : global::Glib.utils.commands.ICommand
    {
        [Inject] public IUIRootManager UiRootManager;

        public CmdHidePickout()
        {
        }

        public void execute()
        {
            UiRootManager.CloseByTag("Pickout");
        }

        public CmdHidePickout Init()
        {
            return this;
        }
    }
}
