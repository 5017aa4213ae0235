/*
 * Holds Current and Next state objects and a renderer button for a recipe entry; Validate checks
 * all three after the base checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.serialCrafting
{
	public class CompSerialCraftRecipe : UIComp
	{
		[SerializeField]
		public GameObject Current;
		[SerializeField]
		public GameObject Next;
		[SerializeField]
		public GameButton RendererButton;

		public override void Validate()
		{
			base.Validate();
			AssertNotNull(Current, "Current");
			AssertNotNull(Next, "Next");
			AssertNotNull(RendererButton, "RendererButton");
		}
	}
}
