using Brirerix.model.proxy.payment;

namespace Brirerix.model.proxy
{
	/// <summary>
	/// PayGoodInfoBase.Type values by store: WEB_Google goods are bought in Google Play.
	/// </summary>
	public static class ShopType
	{
		public const int WEB_Google = PayGoodTypes.GOOGLE_APPS;
	}
}
