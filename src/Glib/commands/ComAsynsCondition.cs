/*
 * Async command template: execute runs a pre-check hook, then either _execute or
 * _condition_failed, which by default completes without running anything; completion on success is
 * left to the subclass.
 */
using Glib.utils.commands;


namespace Glib.commands
{
	public class ComAsynsCondition : AsyncCommand
	{
		public ComAsynsCondition ()
		{
		}
	
		public override void execute ()
		{
			base.execute ();

			_before_check_conditions();
		
			if(_check_conditions()) {
				_execute();
			}else {
				_condition_failed ();
			}
		}

		protected virtual void _condition_failed ()
		{
			_execute_complete ();
		}

		protected virtual void _before_check_conditions() {
		}

		protected virtual void _execute() {
		}

		protected virtual bool _check_conditions () {
			return true;
		}

	}
}
