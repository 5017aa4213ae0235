/*
 * Exposes an OnCollectionItemChange event of the parameterless OnChange type.
 */
namespace UIWidgets {

	public interface ICollectionItemChanged
	{
		event OnChange OnCollectionItemChange;
	}
}
