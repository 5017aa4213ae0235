/*
 * Adds nothing to the slot base, so it inherits Gnome, its check and the Awake behavior.
 */
using UnityEngine;

namespace Brirerix.gui.comp.parallel
{
	public class CompParalCraftSlotWait : CompParalCraftSlotBase
	{
		public CompParalCraftSlotWait()
		{

		}
	}
}
