/*
 * Resize by setting size or by setting flexible values.
 */
namespace UIWidgets
{
	public enum ResizeMethods
	{
		
		Size,
		
		Flexible
	}
}
