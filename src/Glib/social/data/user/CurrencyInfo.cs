/*
 * Currency settings with defaults of USD, both exchange rates 1, and an offset of 100.
 */
namespace Glib.social.data.user
{
	public class CurrencyInfo
	{
		public string userCurrencyTargetType = "USD";

		public float usdExchange = 1f;

		public float usdExchangeInverse = 1f;

		public float currencyOffset = 100f;
	}
}
