/*
 * Holds one RectTransform and checks it after the base checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.serialCrafting
{
	public class CompSerialCraftGnom : UIComp
	{
		public RectTransform Transform;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Transform, "Transform");
		}
	}
}
