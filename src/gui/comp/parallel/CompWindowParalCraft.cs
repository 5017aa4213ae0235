/*
 * Holds a parallel-craft window's header, slot and recipe lists, and diamond and coin texts, each
 * with a plus button. Validate runs the base checks, then checks the header, both lists,
 * TxtDiamonds and BtnPlusDiamonds.
 */
using UnityEngine;

namespace Brirerix.gui.comp.parallel
{
	public class CompWindowParalCraft : CompRoot
	{
		[SerializeField]
		public LocalizeText Header;

		[SerializeField]
		public list.CompListStatic SlotsList;

		[SerializeField]
		public list.CompListStatic RecipesList;


		[SerializeField]
		public LocalizeText TxtDiamonds;

		[SerializeField]
		public GameButton BtnPlusDiamonds;

		[SerializeField]
		public LocalizeText TxtCoins;

		[SerializeField]
		public GameButton BtnPlusCoins;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Header, "Header");
			AssertNotNull(SlotsList, "SlotsList");
			AssertNotNull(RecipesList, "RecipesList");

			AssertNotNull(TxtDiamonds, "TxtDiamonds");
			AssertNotNull(BtnPlusDiamonds, "BtnPlusDiamonds");

		}
	}

}
