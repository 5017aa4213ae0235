namespace Brirerix.modules.profileOptions
{
    /// <summary>
    /// Option ids stored on the server; they must match ids already saved. Some numbers are
    /// skipped.
    /// </summary>
    public class OptionsKeys
	{
		public const int SOUND	= 0;	// Звуки
		public const int MUSIC	= 1;	// Музыка магазина
		public const int SCALE	= 2;	// Размер клетки
		public const int PAYMENT = 3;	// Любимые платежи
		public const int ORDERS = 4;    // Последние просмотренные заказы аймета
		public const int QUESTS = 6;    // New Просмотренные квесты
		public const int ORDER_HEROES= 7;    // Последние использованные герои аймета
		public const int OBJ_USED= 8;    // Список показанных обьектов
		public const int PARTY_VIEWED = 11;    //нужно ли показать отряд в бою
		public const int MARKET_VIEWED = 12;    // Нужно ли показать магазин
		public const int BOOST_KEY = 14;  // Показ информации о бусте на фабриках
		public const int BOX = 15;
		public const int BALANCER = 16;  // Выбранный скин в боевом балансере
		public const int SETTINGS_SLIDER = 17;  // Показать "+" в окне настроек (слайдер - мороженка, печенька, пиво) - при переходе на недоступную локацию
		public const int USED_META_BOTS = 18;  // Последние использованные боты
		public const int LAST_VIEWED_CLAN_MESSAGES = 19;  // Последнее просмотренное сообщение в чате
		public const int SHOP_NOTICE = 20;  // Товары, имеющие особое отображение в магазине

        /// <summary>
        /// One-time tutorial flags sit from 50 upward.
        /// </summary>
        public const int FIRST_BALANCER_BOX_OPENED = 50;  // Открытие первого бокса в балансере
        public const int FIRST_TRASH_REMOVED = 51;
        public const int FIRST_STORAGE_ITEM_SOLD = 52;  // Продажа первого предмета из хранилища
        public const int FIRST_APPLE_SEEDED = 53;
    }
}
