/*
 * Holds the normal, empty, buy and unvisible state objects of a waiting-slot renderer; Validate
 * checks all four after the base checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.serialCrafting
{
	public class CompSerialCraftWaitRenderer : UIComp
	{
		public GameObject NormalPrefab;
		public GameObject EmptyPrefab;
		public GameObject BuyPrefab;
		public GameObject UnvisiblePrefab;
		public override void Validate()
		{
			base.Validate();
			AssertNotNull(NormalPrefab, "NormalPrefab");
			AssertNotNull(EmptyPrefab, "EmptyPrefab");
			AssertNotNull(BuyPrefab, "BuyPrefab");
			AssertNotNull(UnvisiblePrefab, "UnvisiblePrefab");
		}

	}
}
