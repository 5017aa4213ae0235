/*
 * Holds four GameObjects, StateWait, StateRespawn, StateAvailable and CollectAward, for an order
 * info panel; Validate checks all four after the base checks.
 */
using UnityEngine;
using Brirerix.gui.comp.list;

namespace Brirerix.gui.comp.orders
{
	public class CompOrderInfo : UIComp
	{
		/// <summary>
		/// Unity serializes these public fields even without SerializeField.
		/// </summary>
		public GameObject StateWait;

		public GameObject StateRespawn;

		public GameObject StateAvailable;

		public GameObject CollectAward;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(StateWait, "StateWait");
			AssertNotNull(StateRespawn, "StateRespawn");
			AssertNotNull(StateAvailable, "StateAvailable");
			AssertNotNull(CollectAward, "CollectAward");
		}

	}
}
