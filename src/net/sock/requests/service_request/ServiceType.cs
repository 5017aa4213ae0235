/*
 * ServiceType holds integer codes for service operations. The service requests in this namespace
 * pass the matching value to their base constructor; for example SR_S10_SaveGame passes 10, which
 * equals SAVE_GAME.
 */
namespace Brirerix.net.sock.requests.service_request
{
    /// <summary>
    /// These are const fields, so C# copies their values into the calling code when it compiles.
    /// Changing a value therefore means rebuilding every assembly that uses it.
    /// </summary>
    public class ServiceType
    {
        public const int GET_KEY = 0;
        public const int TO_FUTURE = 1;
        public const int ADD_ITEMS = 2;
        public const int ACT_RES = 3;
        public const int GO_AWAY = 4;
        public const int TREES_TO_COMPLETE = 5;
        public const int ALL_TREES_TO_COMPLETE = 6;
        public const int TREE_TO_CURRENT = 7;
        public const int CHANGE_SAVE_FLAG = 8;
        public const int ADD_DROPS = 9;
        public const int SAVE_GAME = 10;
        public const int GET_STACK = 11;
        public const int GET_MARKET_STACK = 12;
        public const int QUEST_CHANGE_STATE = 13;
        public const int QUEST_GET = 14;
        public const int QUEST_DELETE = 15;
        public const int SET_LABEL_HELPER = 16;
        public const int SKIP_TASK = 17;
        public const int PROGRESS_TASK = 18;
        public const int REMOVE_QUESTS = 19;
        /// <summary>
        /// SR_S20_AddQuests passes 20, the value of this constant.
        /// </summary>
        public const int COMPLETE_QUESTS = 20;
        public const int QUEST_TO_ANONS = 21;
        public const int GET_CARD_STACK = 22;
        public const int TEST_ACTION_GRAPH = 23;
        public const int GET_ACTION = 24;
        public const int GET_ORDER_LOG = 25;
        public const int SERVICE_PAY = 26;
        public const int DROP_STORAGE_GET_LEVEL = 27;
        public const int DROP_STORAGE_GET_STEPS = 28;
        public const int DROP_STORAGE_GET_STAKS = 29;
        public const int DROP_STORAGE_GET_ITEM = 30;
        public const int DROP_TRASH_GET_ZONE = 31;
        public const int DROP_TRASH_GET_STEPS = 32;
        public const int DROP_TRASH_GET_STAKS = 33;
        public const int DROP_TRASH_GET_ITEM = 34;
        public const int CLAN_HELP_REQUEST = 35;
        public const int CLAN_HEARTS_CALCULATE = 36;
        public const int CLAN_HELP_REQUEST_SKIP = 37;
        /// <summary>
        /// The numbering skips 39 and 40 between INVITE and KILL, and SR_41_Kill passes 41.
        /// </summary>
        public const int INVITE = 38;
        public const int KILL = 41;
        public const int QuestComplete = 42;
    }
}
