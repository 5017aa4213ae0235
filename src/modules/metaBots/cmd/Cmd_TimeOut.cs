/*
 * Completes once lifetime has passed since execute, measured in server time and checked on each
 * global timer tick. reset stops the checks.
 */
using Glib.utils.commands;
using Brirerix.utils;
using Mivotix.Di;
using Brirerix.net;

namespace Brirerix.modules.metaBots.cmd
{
	public class Cmd_TimeOut : AsyncCommand
	{
		[Inject]
		public IGlobalTimer timer;
		[Inject]
		public IServerTime serverTime;
		public int lifetime;
		private int _timestamp;
		public Cmd_TimeOut ()
		{
		}

		public override void execute ()
		{
			base.execute ();
			_timestamp = serverTime.CurrentTime;
			timer.onTick.add(_onTick);
			// The immediate check means a lifetime of 0 or less completes during execute.
			_onTick();
		}

		private void _onTick()
		{
			if(serverTime.CurrentTime - _timestamp >= lifetime)
				_execute_complete();
		}

		public override void reset ()
		{
			base.reset ();
			timer.onTick.remove(_onTick);
		}
	}
}
