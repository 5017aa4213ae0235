/*
 * Closes one UI window by the id given to Init; with a null or empty id, execute does nothing
 * beyond the base command step.
 */
using Glib.utils.commands;
using Brirerix.gui.core;
using Mivotix.Di;

namespace Brirerix.controller.storageCounter
{
    public class CmdCloseStorageCounterWindow : Command
    {
        [Inject]
        public IUIRootManager ui;

        private string _winId;

        public ICommand Init(string aWinId)
        {
            _winId = aWinId;
            return this;
        }

        public override void execute()
        {
            base.execute();
            if (string.IsNullOrEmpty(_winId))
            {
                return;
            }
            ui.Close(_winId);
        }
    }
}
