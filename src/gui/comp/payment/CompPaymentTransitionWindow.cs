/*
 * Holds a transition window's head and description texts, a button with its own text, and a simple
 * list; Validate runs the base checks and then checks all five.
 */
using UnityEngine;

namespace Brirerix.gui.comp.payment
{
	public class CompPaymentTransitionWindow : CompRoot
	{
		[SerializeField]
		public LocalizeText TxtHead;

		[SerializeField]
		public LocalizeText TxtDescription;

		[SerializeField]
		public GameButton Btn;

		[SerializeField]
		public LocalizeText TxtBtn;


		[SerializeField]
		public list.CompSimpleList List;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(TxtHead, "TxtHead");
			AssertNotNull(TxtDescription, "TxtDescription");
			AssertNotNull(Btn, "Btn");
			AssertNotNull(TxtBtn, "TxtBtn");
			AssertNotNull(List, "List");

		}
	}
}
