/*
 * Declares no fields; Validate only runs the base checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.orders
{
	public class CompOrderWaitState : UIComp
	{
		public CompOrderWaitState()
		{

		}
		public override void Validate()
		{
			base.Validate();
		}

	}
}
