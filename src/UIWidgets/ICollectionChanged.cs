/*
 * Exposes an OnCollectionChange event of the parameterless OnChange type.
 */
namespace UIWidgets {

	public interface ICollectionChanged
	{
		event OnChange OnCollectionChange;
	}
}
