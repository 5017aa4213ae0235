/*
 * Plain synchronous command whose execute does nothing unless a subclass overrides it.
 */
using Brirerix.Glib.utils;


namespace Glib.utils.commands {
	public class Command : ICommand {
	
		public Command ()
		{
		}

		public virtual void execute() {
		}
	}
}
