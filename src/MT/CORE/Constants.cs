using Brirerix.items;
using Brirerix.modules.storage.model;

namespace MT.CORE
{
    /// <summary>
    /// Item type and ids of the currencies: experience, gold (coins) and premium (diamonds).
    /// </summary>
    public static class Constants
    {
        public const int ITEM_XP_TYPE = ItemType.RESOURCE;
        public const int XP_ID = ResID.XP;
        public const int GOLD_ID = ResID.COINS;
        public const int PREMIUM_ID = ResID.DIAMONDS;
    }
}
