/*
 * Where list view items come from: a list or a file.
 */
namespace UIWidgets
{
	public enum ListViewSources
	{
		
		List,
		
		File
	}
}
