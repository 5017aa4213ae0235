/*
 * Base UI behaviour that keeps the mediator passed to Configurate for subclasses to use.
 */
using Brirerix.controller.behaviors;
using Brirerix.gui.controls;

namespace Brirerix.gui.behaviours
{
	public class UIBehavior : CustomBehavior
	{
		protected IUIMediator Mediator;

		public virtual void Configurate(IUIMediator mediator)
		{
			Mediator = mediator;
		}

		public UIBehavior()
		{
		}
	}
}
