/*
 * Runs one module's Activate inside a progress command that completes as soon as the call returns.
 */
using Glib.commands;
using Brirerix.modules;

namespace Brirerix.initApp {
    public class ActivateModule : ProgressCommand {
        public IModuleAbstract Module;

        public ActivateModule() {
        }

        public override void execute() {
            base.execute();
            Module.Activate();
            _execute_complete();
        }

    }
}
