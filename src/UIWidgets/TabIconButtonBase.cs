// Stand-in for UIWidgets' TabIconButtonBase: the button of an icon tab, here a game button.
namespace UIWidgets
{
	public class TabIconButtonBase : Brirerix.gui.comp.GameButton
	{
	}
}
