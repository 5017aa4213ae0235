/*
 * Common base for hint mediators, tying HintData subclasses to root views; it adds no members of
 * its own.
 */
using Brirerix.gui.comp;

namespace Brirerix.gui.controls.hints
{
	public class UiHint<TData, TView> : UiRootMediator<TData, TView> where TData : HintData where TView : CompRoot
	{
	}
}
