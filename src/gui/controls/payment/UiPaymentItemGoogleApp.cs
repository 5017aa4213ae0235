/*
 * Shop item for Google-type goods: sets its button sound and shows the mobile price from PayProxy
 * for the item's Data.
 */
using Brirerix.gui.comp.payment;
using Brirerix.model.proxy.payment;

namespace Brirerix.gui.controls.payment
{
	public class UiPaymentItemGoogleApp : UiPaymentItemBase<CompPaymentItemGoogleApp>
	{
		/// <summary>
		/// Null when the good info is not a PayGoodInfoGoogle.
		/// </summary>
		public PayGoodInfoGoogle TargetGoodInfo
		{
			get { return GoodInfo as PayGoodInfoGoogle; }
		}

		protected override void init()
		{
			base.init();

			View.Btn.SoundKey = "btn_diamonds";
		}

		public override void dataChanged()
		{
			base.dataChanged();
			MobileCost cost = PayProxy.GetMobileCost(Data);
			View.TextPrice.Text = cost.Cost;
		}
	}
}
