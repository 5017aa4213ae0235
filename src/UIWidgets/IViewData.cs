/*
 * Sets a view's data from one item of type T.
 */
namespace UIWidgets
{
	public interface IViewData<T>
	{
		void SetData (T item);
	}
}
