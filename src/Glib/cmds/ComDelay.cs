/*
 * Completes an async command after a delay in milliseconds, using a System.Timers timer whose
 * Elapsed callback calls _execute_complete.
 */
using Glib.utils;
using Glib.utils.commands;
using Mivotix.Di;
using System.Timers;


namespace Glib.cmds
{
	public class ComDelay : AsyncCommand
	{
		public double delay;

		private Timer _t;
	
		public ComDelay () : base ()
		{
		}

		public override void reset ()
		{
			if(_t != null) {
				_t.Elapsed -= _timeout;
				_t.Stop();
				_t.Dispose();
				_t = null;
			}
			base.reset ();
		}

		public override void execute ()
		{
			base.execute ();

			// A zero or negative delay completes at once, since the Timer constructor would reject
			// such an interval.
			if (delay <= 0) {
				_execute_complete();
			} else {
				_t = new Timer(delay);
				_t.Elapsed += _timeout;
				_t.Start();
			}
		}

		void _timeout (object sender, ElapsedEventArgs e)
		{
			_execute_complete();
		}

	}
}
