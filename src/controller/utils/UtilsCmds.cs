/*
 * Runs one-off commands: each method gets its command from the injector, passes the arguments to
 * Init and executes it at once.
 */
using Mivotix.Di;

namespace Brirerix.controller.utils
{
	public class UtilsCmds : IUtilsCmds
	{
		[Inject] public IInjector Injector;

		public void OpenUrl(string url)
		{
			Injector.GetInstance<CmdOpenUrl>().Init(url).Execute();
		}

        public void ShowAnons(int anonsId, int targetLevel)
        {
            Injector.GetInstance<CmdOpenAnonsWindow>().Init(anonsId, targetLevel).Execute();
        }
	}
}
