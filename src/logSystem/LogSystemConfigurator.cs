/*
 * Maps application lifecycle hooks onto starting and stopping the log services through
 * ILogCommands.
 */
using Brirerix.logSystem.commands;

namespace Brirerix.logSystem
{
    public class LogSystemConfigurator
    {
        [Mivotix.Di.Inject]
        public ILogCommands _cmds;

        public LogSystemConfigurator()
        {
        }

        public void OnStartPreloader()
        {   
            // OnAppInitStart starts this service again; its Start returns early when it is already
            // running, so the second call has no effect.
            _cmds.StartUnknownErrorService();
        }

        public void OnBeforeUnloadApp()
        {
            StopAllServices();
        }

        /// <summary>
        /// Each Stop in LogCommands returns early for a service that was never created, so this is
        /// valid even before any start.
        /// </summary>
        private void StopAllServices()
        {
            _cmds.StopUnknownErrorService();
            _cmds.StopApplicationLogService();
            _cmds.StopLogPresernter();
        }

        public void OnAppInitStart()
        {
            _cmds.StartUnknownErrorService();
            _cmds.StartApplicationLogService();
        }

        public void OnAppInitComplete()
        {
            _cmds.StartLogPresernter();
        }
    }
}
