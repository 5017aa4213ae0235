/*
 * Command contract whose one method, execute, takes and returns nothing.
 */
namespace Glib.utils.commands {
	public interface ICommand {
		void execute();
	}
}
