/*
 * Shop item for goods whose info is a PayGoodInfoVirtual: it shows that good's Cost through an
 * item-point widget and sets its button sound.
 */
using Brirerix.gui.comp.payment;
using Brirerix.gui.controls.lists;
using Brirerix.gui.utils;
using Brirerix.model.proxy.payment;
using Mivotix.Di;
using UnityEngine;


namespace Brirerix.gui.controls.payment
{
	public class UiPaymentItemVirtual : UiPaymentItemBase<CompPaymentItemVirtual>
	{
		[Inject] public UIBuilder UIBuilder;
		private UiItemPoint _cost;

		public UiPaymentItemVirtual()
		{
		}

		protected override void init()
		{
			base.init();
			_cost = UIBuilder.BuildItemPoint(View.Price, this);

			View.Btn.SoundKey = "btn_coins";
		}

		public override void dataChanged()
		{
			base.dataChanged();
			// Reads Cost from the virtual good info; the renderer routes only Type 1 goods to this
			// item.
			_cost.Data = TargetGoodInfo.Cost;
		}

		public PayGoodInfoVirtual TargetGoodInfo
		{
			get { return GoodInfo as PayGoodInfoVirtual; }
		}
	}
}
