/*
 * Declares one parameterless Update method for debug items.
 */
namespace Brirerix.gui.controls.debug
{
	public interface IUpdatableDebugItem
	{
		void Update();
	}
}
