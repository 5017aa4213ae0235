/*
 * Parameterless callback type for change events.
 */
namespace UIWidgets
{
	public delegate void OnChange();
}
