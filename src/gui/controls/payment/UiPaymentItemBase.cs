/*
 * Shared mediator for one shop item whose int Data is a combined uid. The pay uid and the good id
 * are read from it through PayUtils. dataChanged shows the good's image and first count, and a
 * button click asks PayCmds to buy that good at the button's position. Subclasses build on init
 * and dataChanged to add their own price display.
 */
using Brirerix.controller.pay;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp;
using Brirerix.gui.comp.payment;
using Brirerix.gui.controls.lists;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.payment;
using Brirerix.model.proxy.parallel;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.payment
{
	public class UiPaymentItemBase<TView> : UiMediatorComposite<int, TView> where TView : CompPaymentItemBase
	{
		[Inject] public PayProxy PayProxy;
		[Inject] public PayCmds PayCmds;

		/// <summary>
		/// Fetched from PayProxy again on every read, with true as the second argument, so each use
		/// sees the proxy's current value.
		/// </summary>
		protected PayGoodInfoBase GoodInfo
		{
			get { return PayProxy.GetPayGoodInfo(Data, true); }
		}

		private int PayUid
		{
			get { return PayUtils.PayUidFromBoughtUid(Data); }
		}

		private int GoodId
		{
			get { return PayUtils.GoodIdFromUid(Data); }
		}

		
		protected override void enable()
		{
			base.enable();
			View.Btn.Click.add(clicked);
		}

		/// <summary>
		/// Uses both parts of Data; the button position is passed so the purchase is tied to where
		/// the click happened.
		/// </summary>
		private void clicked(PointerEventData pointerEventData)
		{
			PayCmds.Buy(PayUid, GoodId, View.Btn.transform.position);
		}

		protected override void disable()
		{
			View.Btn.Click.remove(clicked);
			base.disable();
		}

		public override void dataChanged()
		{
			base.dataChanged();
			View.Image.Validate(PayUtils.GetGoodAssetKey(GoodInfo));
			View.TxtCount.text = GoodInfo.FirstCount.ToString();
		}
	}
}
