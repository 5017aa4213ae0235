/*
 * Exposes a single parameterless OnChange event.
 */
namespace UIWidgets
{
	public interface IObservable
	{
		event OnChange OnChange;
	}
}
