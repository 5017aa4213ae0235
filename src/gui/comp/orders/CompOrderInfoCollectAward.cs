/*
 * Holds a design list of items and one text; Validate checks both after the base checks.
 */
using UnityEngine;
using Brirerix.gui.comp.list;

namespace Brirerix.gui.comp.orders
{
	public class CompOrderInfoCollectAward : UIComp
	{
		[SerializeField]
		public CompDesignList ItemsList;

		[SerializeField]
		public LocalizeText Text;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(ItemsList, "ItemsList");
			AssertNotNull(Text, "Text");
		}

	}

}
