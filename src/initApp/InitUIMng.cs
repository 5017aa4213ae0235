/*
 * Initialises the UI root manager and completes in the same call, without waiting on any signal.
 */
using Glib.commands;
using Brirerix.gui.core;
using Mivotix.Di;

namespace Brirerix.initApp
{
    public class InitUIMng : ProgressCommand
    {
        [Inject]
        public IUIRootManager UiRootManager;

        public InitUIMng()
        {
        }

        public override void execute()
        {
            base.execute();
            UiRootManager.Init();
            _execute_complete();
        }
    }
}
