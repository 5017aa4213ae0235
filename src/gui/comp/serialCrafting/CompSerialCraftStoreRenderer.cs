/*
 * Holds the normal, empty and unvisible state objects and a button of a store renderer; Validate
 * checks all four after the base checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.serialCrafting
{
	public class CompSerialCraftStoreRenderer : UIComp
	{
		public GameObject NormalPrefab;
		public GameObject EmptyPrefab;
		public GameObject UnvisiblePrefab;
		public GameButton Btn;

		public override void Validate()
		{
			base.Validate();
			AssertNotNull(NormalPrefab, "NormalPrefab");
			AssertNotNull(EmptyPrefab, "EmptyPrefab");
			AssertNotNull(UnvisiblePrefab, "UnvisiblePrefab");
			AssertNotNull(Btn, "Btn");
		}
	}
}
