/*
 * Tab indices of the payment window; UiPaymentWindow treats 0 as diamonds and 1 as coins.
 */
namespace Brirerix.gui.controls.payment
{
	public class UIPamentWindowStates
	{
		public const int DIAMONDS = 0;
		public const int COINS = 1;
	}
}
