/*
 * Holds the normal and accept state objects of a buy slot; Validate checks both after the base
 * checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.parallel
{
	public class CompParalCraftSlotBuy : UIComp
	{
		[SerializeField]
		public GameObject PrefabNormal;
		[SerializeField]
		public GameObject PrefabAccept;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(PrefabNormal, "PrefabNormal");
			AssertNotNull(PrefabAccept, "PrefabAccept");
		}

	}

}
