/*
 * Holds the current recipe's item-point image, timer, skip item point and a plain Image named
 * Paper; Validate checks all four after the base checks.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp.serialCrafting
{
	public class CompSerialCraftCurrentRecipe : UIComp
	{
		[SerializeField]
		public item.CompItemPoint Image;
		[SerializeField]
		public CompTimer Timer;
		[SerializeField]
		public item.CompItemPoint BtnSkip;
		[SerializeField]
		public Image Paper;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Image, "Image");
			AssertNotNull(Timer, "Timer");
			AssertNotNull(BtnSkip, "BtnSkip");
			AssertNotNull(Paper, "Paper");
		}
	}
}
