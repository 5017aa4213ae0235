/*
 * Declares a predicate that tests whether a BrirerixObjectMediator passes the filter.
 */
using Brirerix.objects.brirerixObject.view;

namespace Brirerix.gui.behaviours
{
	public interface ICloseFilter
	{
		bool IsValide(BrirerixObjectMediator mediator);
	}
}
