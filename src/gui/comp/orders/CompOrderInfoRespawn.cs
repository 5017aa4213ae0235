/*
 * Holds a timer, a skip control typed as an item point rather than a button, and title,
 * description and button texts; Validate runs the base checks and then checks all five.
 */
using UnityEngine;
using Brirerix.gui.comp.list;

namespace Brirerix.gui.comp.orders
{
	public class CompOrderInfoRespawn : UIComp
	{
		[SerializeField]
		public CompTimer Timer;

		[SerializeField]
		public item.CompItemPoint BtnSkip;


		[SerializeField]
		public LocalizeText TxtTitle;

		[SerializeField]
		public LocalizeText TxtDescription;

		[SerializeField]
		public LocalizeText TxtBtn;


		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Timer, "Timer");
			AssertNotNull(BtnSkip, "BtnSkip");

			AssertNotNull(TxtTitle, "TxtTitle");
			AssertNotNull(TxtDescription, "TxtDescription");
			AssertNotNull(TxtBtn, "TxtBtn");
		}
	}

}
