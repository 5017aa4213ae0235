/*
 * Defines key strings for screens and controls, one static field per key, each holding its own
 * field name as its value. The fields are static but neither const nor readonly, so any code can
 * reassign them at run time.
 */
using UnityEngine;

namespace Brirerix.gui
{
    public class UILinks
    {
        #region Screens links
        // Экран-модальное окно академии, кнопка закрытия.
        public static string BTN_CLOSE_ACADEMY = "BTN_CLOSE_ACADEMY";
        /// <summary>
        /// Further close-button keys for modal screens, following the academy key above.
        /// </summary>
        public static string BTN_CLOSE_ANIMAL = "BTN_CLOSE_ANIMAL";
        public static string BTN_CLOSE_CRAFT = "BTN_CLOSE_CRAFT";
        #endregion

        #region Controls links
        // Контрол, все кнопки у которого должны принудительно быть активными вне зависимости от обстоятельств.
        public static string ALWAYS_INTERACTIVE = "ALWAYS_INTERACTIVE";
        // Кнопка перелистывания страниц в диалоге.
        public static string BUBBLE_NEXT_BTN = "BUBBLE_NEXT_BTN";
        /// <summary>
        /// Single-button keys. Each value matches its field name exactly, so a string written by
        /// hand must match it letter for letter, case included.
        /// </summary>
        public static string LEVEL_UP_BTN = "LEVEL_UP_BTN";
        public static string ORDER_COMPLETE_BTN = "ORDER_COMPLETE_BTN";
        public static string CRAFT_SLOT_SKIP_BTN = "CRAFT_SLOT_SKIP_BTN";
        public static string ANIMAL_BUY_INIT_BTN = "ANIMAL_BUY_INIT_BTN";
        public static string ANIMAL_BUY_ACCEPT_BTN = "ANIMAL_BUY_ACCEPT_BTN";
        public static string ANIMAL_FEED_BTN = "ANIMAL_FEED_BTN";
        public static string MENU_SHOP_BTN = "MENU_SHOP_BTN";
        public static string ORDER_DESK_OPEN_BTN = "ORDER_DESK_OPEN_BTN";
        public static string HARVEST_BTN = "HARVEST_BTN";
        public static string TRASH_HARVEST_BTN = "TRASH_HARVEST_BTN";
        public static string MOVE_BUY_BTN = "MOVE_BUY_BTN";
        public static string BOX_GET_BTN = "BOX_GET_BTN";
        public static string BOX_START_BTN = "BOX_START_BTN";
        public static string BOX_SKIP_BTN = "BOX_SKIP_BTN";

        /// <summary>
        /// Card-related keys; like every entry here, they are plain strings, and this class
        /// attaches no logic to them.
        /// </summary>
        public static string CARD_UPGRADE_BTN = "CARD_UPGRADE_BTN";
        public static string CARD_HEART_BTN = "CARD_HEART_BTN";
        public static string CARD_WINDOW_CLOSE_BTN = "CARD_WINDOW_CLOSE_BTN";

        /// <summary>
        /// The spaces before the value of STORAGE_ITEMS only align the line; the string itself has
        /// none.
        /// </summary>
        public static string STORAGE_UPGRADE = "STORAGE_UPGRADE";
        public static string STORAGE_ITEMS   = "STORAGE_ITEMS";

        public static string PLANT_SLOT = "PLANT_SLOT";
        public static string ORDER = "ORDER";

        public static string CRAFT_READY_SLOT = "CRAFT_READY_SLOT";
        public static string CRAFT_WAITING_SLOT = "CRAFT_WAITING_SLOT";
        public static string CRAFT_RECIPE = "CRAFT_RECIPE";
        public static string ANIMAL_SLOT = "ANIMAL_SLOT";
        public static string PARAL_CRAFT_SLOT = "PARAL_CRAFT_SLOT";
        public static string SHOP_GOOD = "SHOP_GOOD";
        public static string BOX_SLOT = "BOX_SLOT";

        public static string ACADEMY_CARD = "ACADEMY_CARD";

        public static string ITEM_POINT = "ITEM_POINT";
        #endregion
    }
}
