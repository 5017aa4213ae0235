/*
 * Adds a timer and an item-point button to the slot base; base.Validate also checks Gnome.
 */
using UnityEngine;

namespace Brirerix.gui.comp.parallel
{
	public class CompParalCraftSlotProcess : CompParalCraftSlotBase
	{
		[SerializeField]
		public CompTimer Timer;

		[SerializeField]
		public item.CompItemPoint Btn;


		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Timer, "Timer");
			AssertNotNull(Btn, "Btn");
		}
	}
}
