/*
 * Each call creates a command with new, injects it and runs it synchronously in the caller, so
 * every Move or Stop gets fresh command state.
 */
using Brirerix.model.proxy.movement;
using Mivotix.Di;

namespace Brirerix.controller.movement {

	public class MovementCmds {
		[Inject]
		public IInjector Injector;

		public void Move(MovementTask task) {
			// Injection happens before Init and execute, which read the injected proxies.
			var cmd = new CmdMovementObject();
			Injector.InjectInto(cmd);
			cmd.Init(task).execute();
		}

		public void Stop(MovementTask task) {
			var cmd = new CmdMovementStop();
			Injector.InjectInto(cmd);
			cmd.Init(task).execute();
		}

		public void Stop(string taskKey) {
			var cmd = new CmdMovementStop();
			Injector.InjectInto(cmd);
			cmd.Init(taskKey).execute();
		}

		public void Stop(objects.BrirerixObjectModel objectModel) {
			var cmd = new CmdMovementStop();
			Injector.InjectInto(cmd);
			cmd.Init(objectModel).execute();
		}
	}

}
