/*
 * Plain button mediator over a GameButton view, with int data and no added behavior.
 */
using Brirerix.gui.comp;

namespace Brirerix.gui.controls.btns
{
	public class UiBtn : UiMediatorComposite<int, GameButton>
	{
	}
}
