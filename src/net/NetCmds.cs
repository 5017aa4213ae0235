/*
 * Starts the network layer by building a tick dispatcher and handing it to the injected CmdNetInit
 * command, and closes the channel through CmdNetCloseChannel. Injector and AppSignals must be
 * injected before Init runs, because both calls go through them.
 */
using Glib.src.utils;
using Brirerix.app;
using Brirerix.Glib.utils;
using Mivotix.Di;

namespace Brirerix.net
{
    public class NetCmds: INetCmds
    {
        [Inject] 
        public IInjector Injector;
        
        [Inject]
        public AppSignals AppSignals;

        public void Init()
        {
            Injector.GetInstance<CmdNetInit>().Init(GetDispatcher()).execute();
        }

        private ITickDispatcher GetDispatcher()
        {
            // With socket delay on, the emulating dispatcher gets the whole AppSignals object;
            // otherwise the plain dispatcher gets only the Update signal. Either one is started
            // before it is returned to Init.
            if (Settings.UseSocketDelay())
            {
                AppTickDispatcherTimeEmulation result = new AppTickDispatcherTimeEmulation();
                result.AppSignals = AppSignals;
                result.Start();
                return result;
            }
            else
            {
                AppTickDispatcher result = new AppTickDispatcher();
                result.UpdateSignal = AppSignals.Update;
                result.Start();

                return result;
            }
        }

        public void CloseChannel()
        {
            Injector.GetInstance<CmdNetCloseChannel>().execute();
        }
    }
}
