/*
 * Shop group keys that PayShopInfo.HasGroup can match against.
 */
namespace Brirerix.model.proxy.payment
{
    public class PayGroups
    {
        public const string COINS_SHOP = "coins_shop";
        public const string DIAMONDS_SHOP = "diamonds_shop";
    }
}
