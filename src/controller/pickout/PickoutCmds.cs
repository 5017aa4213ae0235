/*
 * Entry point for the pickout overlay, where each call resolves a new command from the injector
 * and runs it at once.
 */
using Mivotix.Di;

namespace Brirerix.controller.pickout
{
    public class PickoutCmds
    {
        [Inject] public IInjector Injector;

        public PickoutCmds()
        {
        }

        public void ShowPickout(PickoutData data)
        {
            Injector.GetInstance<CmdShowPickout>().Init(data).execute();
        }

        public void HidePickout()
        {
            Injector.GetInstance<CmdHidePickout>().Init().execute();
        }
    }
}
