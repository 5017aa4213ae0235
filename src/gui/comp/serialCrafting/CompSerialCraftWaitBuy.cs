/*
 * Holds the plus and cost state objects of a waiting buy slot; Validate checks both after the base
 * checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.serialCrafting
{
	public class CompSerialCraftWaitBuy : UIComp
	{
		public GameObject PlusStatePrefab;
		public GameObject CostStatePrefab;
		public override void Validate()
		{
			base.Validate();
			AssertNotNull(PlusStatePrefab, "PlusStatePrefab");
			AssertNotNull(CostStatePrefab, "CostStatePrefab");
		}
	}
}
