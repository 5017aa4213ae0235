/*
 * Exposes world enable and disable by key, each call getting its command from the injector and
 * executing it immediately.
 */
using Mivotix.Di;

namespace Brirerix.controller.worlds
{
	public class WorldsCmds : IWorldsCmds
	{
		[Inject] public IInjector Injector;

		public WorldsCmds()
		{
			
		}

		public void EnableWorld(string key)
		{
			Injector.GetInstance<CmdWorldEnable>().Init(key).execute();
		}

		public void DisableWorld(string key)
		{
			Injector.GetInstance<CmdWorldDisable>().Init(key).execute();
		}
	}
}
