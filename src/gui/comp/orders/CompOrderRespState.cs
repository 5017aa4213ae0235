/*
 * Holds one timer and checks it after the base checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.orders
{
	public class CompOrderRespState : UIComp
	{
		[SerializeField]
		public CompTimer Timer;

		public override void Validate()
		{
			base.Validate();
			AssertNotNull(Timer, "Timer");
		}
	}
}
