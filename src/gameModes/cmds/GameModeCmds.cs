/*
 * Runs CmdSetMoveModeEnabled at once with the given flag and key, taking the command from the
 * injector.
 */
using Mivotix.Di;

namespace Brirerix.gameModes.cmds
{
	public class  GameModeCmds
	{
		[Inject] public IInjector Injector;

		public GameModeCmds()
		{
			
		}

		public void SetMoveModeEnabled(bool enabled, object key)
		{
			Injector.GetInstance<CmdSetMoveModeEnabled>().Init(enabled, key).execute();
		}
	}
}
