/*
 * Completes once lifetime units of server time have passed since execute. It stores the start
 * time, checks on every global timer tick, and also checks once right away, so a lifetime of zero
 * or less completes during execute. reset unsubscribes the tick handler.
 */
using Glib.utils.commands;
using Brirerix.net;
using Brirerix.utils;
using Mivotix.Di;

namespace Brirerix.modules.metaBots.cmd
{
	public class CmdMetaBot_TimeOut : AsyncCommand {

		[Inject] public IGlobalTimer timer;
		[Inject] public IServerTime   serverTime;

		public int lifetime;
		private int _timestamp;

		public override void execute() {
			base.execute();

			_timestamp = serverTime.CurrentTime;
			timer.onTick.add(_onTick);

			_onTick();
		}

		private void _onTick() {
			if(serverTime.CurrentTime - _timestamp >= lifetime) {
				_execute_complete();
			}
		}

		public override void reset() {
			base.reset();

			timer.onTick.remove(_onTick);
		}
	}
}
