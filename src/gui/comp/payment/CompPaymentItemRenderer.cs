/*
 * Holds two state objects, one for a Google app entry and one for a virtual entry; Validate checks
 * both.
 */
using UnityEngine;

namespace Brirerix.gui.comp.payment
{
	public class CompPaymentItemRenderer : UIComp
	{
		[SerializeField]
		public GameObject PrefabGoogleApp;

		[SerializeField]
		public GameObject PrefabVirtual;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(PrefabGoogleApp, "PrefabGoogleApp");
			AssertNotNull(PrefabVirtual, "PrefabVirtual");

		}

	}
}
