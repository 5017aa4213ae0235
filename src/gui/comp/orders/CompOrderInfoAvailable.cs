/*
 * Holds the parts of an available-order panel: a reward list, an item list, a complete button, and
 * head and award texts. Validate runs the base checks, then checks all five references.
 */
using UnityEngine;
using Brirerix.gui.comp.list;

namespace Brirerix.gui.comp.orders
{
	public class CompOrderInfoAvailable : UIComp
	{
		[SerializeField]
		public CompSimpleList RewardList;

		[SerializeField]
		public CompSimpleList ItemsList;

		[SerializeField]
		public TextGameButton BtnComplete;

		[SerializeField]
		public LocalizeText TxtHead;

		[SerializeField]
		public LocalizeText TxtAward;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(RewardList, "RewardList");
			AssertNotNull(ItemsList, "ItemsList");
			AssertNotNull(BtnComplete, "BtnComplete");

			AssertNotNull(TxtHead, "TxtHead");
			AssertNotNull(TxtAward, "TxtAward");

		}

	}
}
