/*
 * Holds an order window's key point, static orders list, order info panel, recycle button and two
 * texts; Validate checks all six after the base checks.
 */
using UnityEngine;
using Brirerix.gui.comp.list;


namespace Brirerix.gui.comp.orders
{
	public class CompWindowOrder : CompRoot
	{
		[SerializeField]
		public item.CompItemPoint OrderKey;

		[SerializeField]
		public CompListStatic OrdersList;

		[SerializeField]
		public CompOrderInfo OrderInfo;

		[SerializeField]
		public GameButton BtnRecycle;

		[SerializeField]
		public LocalizeText TxtHead;

		[SerializeField]
		public LocalizeText TxtKey;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(OrderKey, "OrderKey");
			AssertNotNull(OrdersList, "OrdersList");
			AssertNotNull(OrderInfo, "OrderInfo");
			AssertNotNull(BtnRecycle, "BtnRecycle");
			AssertNotNull(TxtHead, "TxtHead");
			AssertNotNull(TxtKey, "TxtKey");
		}

		/// <summary>
		/// Shows or hides the recycle button's whole GameObject; BtnRecycle must be assigned, as it
		/// is dereferenced without a check.
		/// </summary>
		public void BtnRecycleVisible(bool visible)
		{
			BtnRecycle.gameObject.SetActive(visible);
		}

	}
}
