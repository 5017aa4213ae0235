/*
 * Holds one item list for a payment window panel and checks it.
 */
using UnityEngine;

namespace Brirerix.gui.comp.payment
{
	public class CompPaymentWindowState : UIComp
	{
		[SerializeField]
		public list.CompSimpleList ItemList;


		public override void Validate()
		{
			base.Validate();

			AssertNotNull(ItemList, "ItemList");

		}
	}
}
