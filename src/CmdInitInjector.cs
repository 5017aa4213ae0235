/*
 * Command that creates the global injector the first time it runs and configures its bindings.
 */
using Glib.utils.commands;
using Brirerix.gui.core;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix
{
    public class CmdInitInjector : ICommand
    {
        public CmdInitInjector()
        {
        }

        public void execute()
        {
            // The null check means repeated runs keep the first injector and its bindings instead
            // of rebuilding them.
            if (Settings.Injector == null)
            {
                Settings.Injector = new Injector(false);
                rl.AppConfig cfg = new rl.AppConfig();
                // The injector is assigned before configure() is called, so configure works on
                // this same instance.
                cfg.injector = Settings.Injector;
                cfg.configure();
            }
        }
    }
}
