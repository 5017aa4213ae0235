/*
 * Applies a StyleTabs together with a Style and returns a bool.
 */
namespace UIWidgets.Styles
{
	public interface IStyleSupportTabs
	{
		bool SetStyle(StyleTabs styleTabs, Style style);
	}
}
