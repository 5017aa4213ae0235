/*
 * Command contract with a single parameterless Execute that returns nothing.
 */
namespace Brirerix.Glib.utils.commands
{
	public interface ICom
	{
		void Execute();
	}
}
