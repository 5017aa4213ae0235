/*
 * A price kept as text, paired with its currency key.
 */
namespace Brirerix.model.proxy.payment
{
	public class MobileCost
	{
		public string CurrencyKey;
		public string Cost;
	}
}
