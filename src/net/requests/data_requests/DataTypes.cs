/*
 * Defines the numeric type codes for data requests and server callbacks, one public int constant
 * per message. The request classes pass one of these to their base constructor, and each class
 * name carries the same number, so SR_3286_ClansNews_RemoveSub uses CLANS_NEWS_REMOVE_SUB, whose
 * value is 3286. Codes are grouped into blocks by feature, and most blocks start at a round
 * hundred with an _INIT entry and count upward. No two constants share a value, and several
 * numbers inside blocks are left unused.
 */
namespace Brirerix.net.requests.data_requests {
    /// <summary>
    /// Holds nothing but compile-time constants, so it has no state and needs no instance. C#
    /// copies const values into every assembly that uses them at compile time, so changing a number
    /// here only takes effect in code that is rebuilt against it.
    /// </summary>
    public class DataTypes {

        /// <summary>
        /// The lowest block runs without gaps from 1 to 12 and, unlike the later blocks, has no
        /// _INIT entry at its start.
        /// </summary>
        public const int CHANGE_OPTION = 1;
        public const int UPGRADE_STORAGE = 2;
        public const int OBJ_FROM_STORE = 3;
        public const int START_MINITRIGGER = 4;
        public const int BUY_ITEMS = 5;
        public const int CLIENTS_EVENT = 6;
        public const int SELL_ELEMENTS = 7;
        public const int CHANGE_ACTIVITY = 8;
        public const int TIMERS_INIT = 9;
        public const int RECIPES_INIT = 10;
        public const int LEVEL_UP = 11;
        public const int CONNECT_PIDS = 12;
        /// <summary>
        /// Codes 100, 101, 105 and 106 are init messages; 102 to 104 are unused, and 107 is
        /// declared further down as PAYMENT_INIT.
        /// </summary>
        public const int MAP_INIT = 100;
        public const int RESOURCE_INIT = 101;
        public const int PROFILE_OPTIONS_INIT = 105;
        public const int STORAGE_INIT = 106;
        /// <summary>
        /// 198 and 199 are placed just below 200, apart from the 100 to 107 init codes.
        /// </summary>
        public const int INIT_APP_COMPLETE = 198;
        public const int AUTH_COMPLETE = 199;
        /// <summary>
        /// Object and crafting operations run from 200 to 246 with no gaps; 247 to 249 are unused
        /// before the serial craft codes at 250.
        /// </summary>
        public const int MOVE_GAME_OBJ = 200;
        public const int FLIP_GAME_OBJ = 201;
        public const int SELL_GAME_OBJ = 202;
        public const int START_CRAFT = 203;
        public const int SKIP_CRAFT = 204;
        public const int END_CRAFT = 205;
        public const int GET_CRAFT_AWARD = 206;
        public const int BUY_CRAFT_SLOT = 207;
        /// <summary>
        /// The craft2 codes 208 to 212 repeat the start, skip, award and slot operations of 203 to
        /// 207 under separate numbers, with ACTUAL_TIME_CRAFT2 at 210 in the position END_CRAFT
        /// holds in the first set.
        /// </summary>
        public const int START_CRAFT2 = 208;
        public const int SKIP_CRAFT2 = 209;
        public const int ACTUAL_TIME_CRAFT2 = 210;
        public const int GET_CRAFT2_AWARD = 211;
        public const int BUY_CRAFT2_SLOT = 212;
        public const int MODIFY_GAME_OBJ = 213;
        public const int INTERACT_WITH_TRASH = 214;
        public const int INTERACT_WITH_RES = 215;
        public const int RES_OBJ_OUT = 216;
        public const int BUY_OBJ_IN_FARM = 217;
        public const int FEED_ANIMAL = 218;
        public const int SKIP_ANIMAL_RESP = 219;
        public const int GET_ANIMAL_DROP = 220;
        public const int ACTUAL_ANIMAL_TIME = 221;
        public const int ACTUAL_RESP_OBJ_TIME = 222;
        public const int USE_RESP_OBJ = 223;
        public const int SKIP_RESP_OBJ_TIME = 224;
        public const int SEND_IN_QUEST_LOC = 225;
        public const int ACTUAL_QUEST_LOC_TIME = 226;
        public const int SKIP_QUEST_LOC_TIME = 227;
        public const int GET_QUEST_LOC_DROP = 228;
        public const int SEED_PLANT = 229;
        public const int SKIP_SEED_PLANT_TIME = 230;
        public const int GET_SEED_PLANT_DROP = 231;
        public const int ACTUAL_SEED_PLANT_TIME = 232;
        public const int POUR_TREE = 233;
        public const int SKIP_TREE_TIME = 234;
        public const int GET_TREE_DROP = 235;
        public const int ACTUAL_TREE_TIME = 236;
        public const int UPDATE_BUILDER_SLOT = 237;
        public const int COMPLETE_BUILDER = 238;
        public const int MOD_CATALYST = 239;
        public const int CHANGE_VIEW_INDEX = 240;
        public const int CRAFT_UPDATE = 241;
        public const int OBJ_TO_STORAGE = 242;
        public const int RESP_OBJ_START = 243;
        public const int SEED_PLANT_START = 244;
        public const int CRAFT_START = 245;
        public const int ANIMAL_FROM_STORE = 246;
        /// <summary>
        /// Serial craft occupies 250 to 255 as its own small block after the gap.
        /// </summary>
        public const int SERIAL_CRAFT_BUY_SLOT = 250;
        public const int SERIAL_CRAFT_ADD_TASK = 251;
        public const int SERIAL_CRAFT_GET_PRODUCTS = 252;
        public const int SERIAL_CRAFT_START_CRAFT = 253;
        public const int SERIAL_CRAFT_ACTUAL = 254;
        public const int SERIAL_CRAFT_SKIP = 255;
        /// <summary>
        /// Orders follow the common block layout: _INIT at the round number, _ACTIVATE next, then
        /// the individual operations, here 500 to 508 without gaps.
        /// </summary>
        public const int ORDERS_INIT = 500;
        public const int ORDERS_ACTIVATE = 501;
        public const int ORDERS_CONTROL_ACTIVATE = 502;
        public const int ORDERS_GET_ORDER = 503;
        public const int ORDERS_COMPLETE_ORDER = 504;
        public const int ORDERS_DECLINE_ORDER = 505;
        public const int ORDERS_ACTUAL_TIME = 506;
        public const int ORDERS_SKIP_TIME = 507;
        public const int ORDERS_GET_AWARDS = 508;
        /// <summary>
        /// Quest codes run from 600 to 617 with 610 and 612 unused; each _ACCEPT code sits directly
        /// after the code it pairs with, for example QUESTS_GET at 602 and QUESTS_GET_ACCEPT at
        /// 603.
        /// </summary>
        public const int QUESTS_INIT = 600;
        public const int QUESTS_ACTIVATE = 601;
        public const int QUESTS_GET = 602;
        public const int QUESTS_GET_ACCEPT = 603;
        public const int QUESTS_COMPLETE = 604;
        public const int QUESTS_COMPLETE_ACCEPT = 605;
        public const int QUESTS_FAIL = 606;
        public const int QUESTS_FAIL_ACCEPT = 607;
        public const int QUESTS_TASK_ACTIVATE = 608;
        public const int QUESTS_TASK_SKIP = 609;
        public const int QUESTS_ANONS_TO_CURRENT = 611;
        public const int QUESTS_VIRT_SET_OBJ = 613;
        public const int QUESTS_VIRT_HANDLE = 614;
        public const int QUESTS_VIRT_ACTUAL_TIME = 615;
        public const int QUESTS_VIRT_SKIP_TIME = 616;
        public const int QUESTS_VIRT_START_TIME = 617;
        /// <summary>
        /// The 700 block, 700 to 717 without gaps, has no _INIT entry and starts directly with an
        /// update code; its sub-groups (phase, timeout, simple, var, deus) share the
        /// QUEST_BEH_ADDER_ prefix.
        /// </summary>
        public const int QUEST_BEH_ADDER_UPDATE = 700;
        public const int QUEST_BEH_ADDER_REMOVE = 701;
        public const int QUEST_BEH_ADDER_HANDLE = 702;
        public const int QUEST_BEH_ADDER_PHASE_UPDATE = 703;
        public const int QUEST_BEH_ADDER_PHASE_HANDLE = 704;
        public const int QUEST_BEH_ADDER_TIMEOUT_ADD_OBJ = 705;
        public const int QUEST_BEH_ADDER_TIMEOUT_START = 706;
        public const int QUEST_BEH_ADDER_TIMEOUT_ACTUAL = 707;
        public const int QUEST_BEH_ADDER_TIMEOUT_SKIP = 708;
        public const int QUEST_BEH_ADDER_TIMEOUT_HANDLE = 709;
        public const int QUEST_BEH_ADDER_SIMPLE_ADD_OBJ = 710;
        public const int QUEST_BEH_ADDER_VAR_SAVE_STACK = 711;
        public const int QUEST_BEH_ADDER_VAR_HANDLE = 712;
        public const int QUEST_BEH_ADDER_DEUS_UPDATE = 713;
        public const int QUEST_BEH_ADDER_DEUS_HANDLE = 714;
        public const int QUEST_BEH_ADDER_DEUS_ACTUAL = 715;
        public const int QUEST_BEH_ADDER_DEUS_SKIP = 716;
        public const int QUEST_BEH_ADDER_DEUS_START_TIME = 717;
        /// <summary>
        /// Two-code blocks: locations and groups at 800 and 801, goods purchases at 900 and 901.
        /// </summary>
        public const int OPEN_LOCATIONS = 800;
        public const int OPEN_GROUPS = 801;
        public const int BUY_STR_GOOD = 900;
        public const int BUY_GOOD = 901;
        /// <summary>
        /// Player lookup codes run from 1000 to 1008 with no gaps.
        /// </summary>
        public const int GET_GID_FROM_SID = 1000;
        public const int GET_PUBLIC_PLAYER_INFO = 1001;
        public const int GET_SOCIAL_PLAYER_INFO = 1002;
        public const int GET_RATING_PLAYER_INFO = 1003;
        public const int GET_RATINGS_TOP = 1004;
        public const int GET_PLAYER_MAP = 1005;
        public const int GET_PLAYER_REPUTATION = 1006;
        public const int GET_PLAYER_ACADEMY_LVL = 1007;
        public const int GET_PLAYER_HEARTS = 1008;
        /// <summary>
        /// PAYMENT_INIT is grouped here by name, but its value, 107, lies in the low init range
        /// next to STORAGE_INIT at 106, not in the 1100 block; 1101 is unused between
        /// PAYMENT_GET_ACTION and PAYMENT_BUY_GOOD_SOCIAL.
        /// </summary>
        public const int PAYMENT_INIT = 107;
        public const int PAYMENT_GET_ACTION = 1100;
        public const int PAYMENT_BUY_GOOD_SOCIAL = 1102;
        public const int PAYMENT_BUY_GOOD_VIRTUAL = 1103;
        public const int PAYMENT_BUY_GOOD_GOOGLE_APP = 1104;
        /// <summary>
        /// The PAYMENT_B_ codes take their own hundred, 1200 and 1201, apart from the other payment
        /// codes.
        /// </summary>
        public const int PAYMENT_B_ACTUAL_TIME = 1200;
        public const int PAYMENT_B_ACTUAL_BUYED = 1201;
        /// <summary>
        /// Markers at 1300 to 1302, and scripts with check points at 1400 to 1402, each follow an
        /// init, update, remove pattern.
        /// </summary>
        public const int MARKERS_INIT = 1300;
        public const int MARKERS_UPDATE = 1301;
        public const int MARKERS_REMOVE = 1302;
        public const int SCRIPTS_INIT = 1400;
        public const int CHECK_POINT_UPDATE = 1401;
        public const int CHECK_POINT_REMOVE = 1402;
        /// <summary>
        /// Balancer codes fill 1500 to 1512. The _USER_ADD_SUB, _USER_REMOVE_SUB and _USER_UPDATED
        /// trio at 1509 to 1511 recurs in the party block at 1912 to 1914 and, without the updated
        /// code, in the label block at 2508 and 2509.
        /// </summary>
        public const int BALANCER_INIT = 1500;
        public const int BALANCER_ACTIVATE = 1501;
        public const int BALANCER_GET_ORDER = 1502;
        public const int BALANCER_ACTUAL_TIME = 1503;
        public const int BALANCER_SKIP_TIME = 1504;
        public const int BALANCER_LOAD_SLOT = 1505;
        public const int BALANCER_START_HANDLE = 1506;
        public const int BALANCER_UPDATE_AWARD = 1507;
        public const int BALANCER_GET_AWARD = 1508;
        public const int BALANCER_USER_ADD_SUB = 1509;
        public const int BALANCER_USER_REMOVE_SUB = 1510;
        public const int BALANCER_USER_UPDATED = 1511;
        public const int BALANCER_FORCE_GET_AWARD = 1512;
        /// <summary>
        /// Purgatory uses only 1600 and 1601; no 1700 block is defined, so market starts at 1800.
        /// </summary>
        public const int PURGATORY_INIT = 1600;
        public const int PURGATORY_GET_OBJ = 1601;
        public const int MARKET_INIT = 1800;
        public const int MARKET_ACTIVATE = 1801;
        public const int MARKET_TO_RESP = 1802;
        public const int MARKET_ACTUAL_TIME = 1803;
        public const int MARKET_SKIP_TIME = 1804;
        public const int MARKET_BUY_GOOD = 1805;
        public const int MARKET_OPEN_SLOT_1 = 1806;
        /// <summary>
        /// Party codes run from 1900 to 1914 with 1904 and 1906 unused.
        /// </summary>
        public const int PARTY_INIT = 1900;
        public const int PARTY_ACTIVATE = 1901;
        public const int PARTY_GET_ORDERS = 1902;
        public const int PARTY_ACTUAL_STATE1 = 1903;
        public const int PARTY_SKIP_RESPAWN = 1905;
        public const int PARTY_SLOT_COMPLETE = 1907;
        public const int PARTY_ACTUAL_ORDER = 1908;
        public const int PARTY_ORDER_COMPLETE = 1909;
        public const int PARTY_GET_AWARD = 1910;
        public const int PARTY_ORDER_DECLINE = 1911;
        public const int PARTY_USER_ADD_SUB = 1912;
        public const int PARTY_USER_REMOVE_SUB = 1913;
        public const int PARTY_USER_UPDATED = 1914;
        /// <summary>
        /// No 2000 block is defined; box codes start at 2100 and den codes at 2200, the latter used
        /// by SR_2200_DenInit, SR_2201_DenActivate and SR_2202_DenHire.
        /// </summary>
        public const int BOX_INIT = 2100;
        public const int BOX_ACTIVATE = 2101;
        public const int BOX_START_CRAFT = 2102;
        public const int BOX_ACTUAL_CRAFT = 2103;
        public const int BOX_SKIP_CRAFT = 2104;
        public const int BOX_FORCE_START_CRAFT = 2105;
        public const int BOX_COLLECT_CRAFT = 2106;
        public const int DEN_INIT = 2200;
        public const int DEN_ACTIVATE = 2201;
        public const int DEN_HIRE = 2202;
        public const int DEN_FIND_GOODS = 2203;
        public const int DEN_BUY_GOOD = 2204;
        public const int DEN_ACTUAL_RESP = 2205;
        public const int DEN_ACTUAL_HIRE = 2206;
        public const int DEN_COLLECT_AWARD = 2207;
        /// <summary>
        /// Boost codes 2300 to 2305 include a crafter sub-group at 2303 to 2305, and user messages
        /// take 2400 to 2402.
        /// </summary>
        public const int BOOST_INIT = 2300;
        public const int BOOST_ACTIVATE = 2301;
        public const int BOOST_USE = 2302;
        public const int BOOST_CRAFTER_ACTIVATE = 2303;
        public const int BOOST_CRAFTER_START = 2304;
        public const int BOOST_CRAFTER_ACTUAL = 2305;
        public const int USER_MESSAGES_INIT = 2400;
        public const int USER_MESSAGES_GET = 2401;
        public const int USER_MESSAGES_HANDLE = 2402;
        /// <summary>
        /// Label codes run without gaps from 2500 to 2513, then jump to 2520 and 2521 for
        /// LABEL_SET_BALANCER and LABEL_SET_PARTY, leaving 2514 to 2519 unused.
        /// </summary>
        public const int LABELS_INIT = 2500;
        public const int LABELS_ACTIVATE = 2501;
        public const int LABEL_CONTROL_ACTIVATE = 2502;
        public const int LABEL_GET_PLAYER_INFO = 2503;
        public const int LABEL_HELP = 2504;
        public const int LABEL_HELPED_CLB = 2505;
        public const int LABEL_HELP_ACCEPT = 2506;
        public const int LABEL_CLOSE = 2507;
        public const int LABEL_USER_ADD_SUB = 2508;
        public const int LABEL_USER_REMOVE_SUB = 2509;
        public const int LABEL_SET_CLB = 2510;
        public const int LABEL_DECLINE_CLB = 2511;
        public const int LABEL_REMOVE_CLB = 2512;
        public const int LABEL_USER_HANDLED_CLB = 2513;
        public const int LABEL_SET_BALANCER = 2520;
        public const int LABEL_SET_PARTY = 2521;
        /// <summary>
        /// Small blocks of three to five codes follow, each opening with _INIT at a round hundred
        /// from 2600 to 3100.
        /// </summary>
        public const int USERS_AREA_INIT = 2600;
        public const int USERS_AREA_ACTIVATE = 2601;
        public const int USERS_AREA_SEND_FRIENDS = 2602;
        public const int ADDERS_INIT = 2700;
        public const int ADDERS_ACTIVATE = 2701;
        public const int ADDERS_DEACTIVATE = 2702;
        public const int ACADEMY_INIT = 2800;
        public const int ACADEMY_ACTIVATE = 2801;
        public const int ACADEMY_GET_UPGRADE = 2802;
        public const int ACADEMY_OPEN_BOX = 2803;
        public const int REP_INIT = 2900;
        public const int REP_ACTIVATE = 2901;
        public const int REP_GET_UPGRADE = 2902;
        public const int REP_OPEN_BOX = 2903;
        public const int REP_GET_DECOR = 2904;
        public const int POSTING_INIT = 3000;
        public const int POSTING_ACTIVATE = 3001;
        public const int POSTING_GET = 3002;
        public const int POSTING_HANDLE = 3003;
        public const int META_BOTS_INIT = 3100;
        public const int META_BOTS_ACTIVATE = 3101;
        public const int META_BOTS_GET = 3102;
        public const int META_BOTS_HANDLE = 3103;
        /// <summary>
        /// Clan codes form the largest block, filling every number from 3200 to 3292. A typical
        /// sub-group is an _ADD_SUB and _REMOVE_SUB pair followed by _CLB codes. The callback
        /// classes here, SR_3287 and SR_3288, extend SocketRequest_Callback and send nothing, while
        /// the other clan requests shown extend SocketRequest_Adv and write arguments.
        /// </summary>
        public const int CLANS_INIT = 3200;
        public const int CLANS_ACTIVATE = 3201;
        public const int CLANS_GET_CLAN_ID = 3202;
        public const int CLANS_GET_DESCRIPTION = 3203;
        public const int CLANS_GET_CONDITIONS = 3204;
        public const int CLANS_GET_USERS = 3205;
        public const int CLANS_GET_PLAYER_STATUS = 3206;
        public const int CLANS_GET_PLAYER_STATES = 3207;
        public const int CLANS_GET_INVITES = 3208;
        public const int CLANS_CREATE = 3209;
        public const int CLANS_LEAVE = 3210;
        public const int CLANS_DESCR_ADD_SUB = 3211;
        public const int CLANS_DESCR_CHANGE = 3212;
        public const int CLANS_DESCR_CHANGE_CLB = 3213;
        public const int CLANS_DESCR_REMOVE_SUB = 3214;
        public const int CLANS_COND_ADD_SUB = 3215;
        public const int CLANS_COND_CHANGE = 3216;
        public const int CLANS_COND_CHANGE_CLB = 3217;
        public const int CLANS_COND_REMOVE_SUB = 3218;
        public const int CLANS_USERS_ADD_SUB = 3219;
        public const int CLANS_USERS_REMOVE_SUB = 3220;
        public const int CLANS_USERS_ADD_CLB = 3221;
        public const int CLANS_USERS_REMOVE_CLB = 3222;
        public const int CLANS_JOIN_TO_CLAN = 3223;
        public const int CLANS_STATUS_ADD_SUB = 3224;
        public const int CLANS_STATUS_REMOVE_SUB = 3225;
        public const int CLANS_STATUS_ADD_TR_CLB = 3226;
        public const int CLANS_STATUS_REMOVE_TR_CLB = 3227;
        public const int CLANS_STATUS_CHANGE_ST_CLB = 3228;
        public const int CLANS_STATUS_TR_SET = 3229;
        public const int CLANS_STATUS_TR_REMOVE = 3230;
        public const int CLANS_STATUS_TR_ACCEPT = 3231;
        public const int CLANS_STATUS_TR_DECLINE = 3232;
        public const int CLANS_STATES_ADD_SUB = 3233;
        public const int CLANS_STATES_REMOVE_SUB = 3234;
        public const int CLANS_STATES_ADDED_CLB = 3235;
        public const int CLANS_STATES_REMOVED_CLB = 3236;
        public const int CLANS_STATES_SET_STATE = 3237;
        public const int CLANS_STATES_ACTUAL_STATE = 3238;
        public const int CLANS_STATES_REMOVE_STATE = 3239;
        public const int CLANS_INVITES_ADD_SUB = 3240;
        public const int CLANS_INVITES_REMOVE_SUB = 3241;
        public const int CLANS_INVITES_ADDED_CLB = 3242;
        public const int CLANS_INVITES_REMOVED_CLB = 3243;
        public const int CLANS_INVITES_SEND = 3244;
        public const int CLANS_INVITES_REMOVE = 3245;
        /// <summary>
        /// CLANS_GET_REQUESTS takes 3246, directly after the invites sub-group, and the
        /// CLANS_REQUESTS_ codes continue from 3247 to 3253.
        /// </summary>
        public const int CLANS_GET_REQUESTS = 3246;
        public const int CLANS_REQUESTS_ADD_SUB = 3247;
        public const int CLANS_REQUESTS_REMOVE_SUB = 3248;
        public const int CLANS_REQUESTS_ADDED_CLB = 3249;
        public const int CLANS_REQUESTS_REMOVED_CLB = 3250;
        public const int CLANS_REQUESTS_SEND = 3251;
        public const int CLANS_REQUESTS_ACCEPT = 3252;
        public const int CLANS_REQUESTS_DECLINE = 3253;
        public const int CLANS_GET_LIST = 3254;
        public const int CLANS_KICK_PLAYER = 3255;
        /// <summary>
        /// The CLANS_CLIENT_ codes, 3256 to 3265, mix _CLB codes with accept, decline and remove
        /// codes; CLANS_CLIENT_NEWS_REMOVE at 3265 is a different number from CLANS_NEWS_REMOVE at
        /// 3289.
        /// </summary>
        public const int CLANS_CLIENT_INVITE_ADDED_CLB = 3256;
        public const int CLANS_CLIENT_INVITE_REMOVED_CLB = 3257;
        public const int CLANS_CLIENT_INVITE_ACCEPT = 3258;
        public const int CLANS_CLIENT_INVITE_DECLINE = 3259;
        public const int CLANS_CLIENT_REQUEST_ACCEPTED_CLB = 3260;
        public const int CLANS_CLIENT_REQUEST_DECLINED_CLB = 3261;
        public const int CLANS_CLIENT_REQUEST_REMOVE = 3262;
        public const int CLANS_CLIENT_KICKED_CLB = 3263;
        public const int CLANS_CLIENT_NEWS_ADDED_CLB = 3264;
        public const int CLANS_CLIENT_NEWS_REMOVE = 3265;
        public const int CLANS_GET_HEARTS = 3266;
        public const int CLANS_HEARTS_ACTUAL = 3267;
        public const int CLANS_HEARTS_GET_AWARDS = 3268;
        /// <summary>
        /// Help request codes run from 3269 to 3281 and continue at 3290 to 3292, after the rank
        /// and news codes.
        /// </summary>
        public const int CLANS_HELP_REQUESTS_GET = 3269;
        public const int CLANS_HELP_REQUESTS_ADD_SUB = 3270;
        public const int CLANS_HELP_REQUESTS_REMOVE_SUB = 3271;
        public const int CLANS_HELP_REQUESTS_ADDED_CLB = 3272;
        public const int CLANS_HELP_REQUESTS_REMOVED_CLB = 3273;
        public const int CLANS_HELP_REQUESTS_STATE_CHANGED_CLB = 3274;
        public const int CLANS_HELP_REQUESTS_HELPED_CLB = 3275;
        public const int CLANS_HELP_REQUESTS_SET_REQUEST = 3276;
        public const int CLANS_HELP_REQUESTS_ACTUAL_REQUEST = 3277;
        public const int CLANS_HELP_REQUESTS_GET_REQUEST = 3278;
        public const int CLANS_HELP_REQUESTS_HELP_REQUEST = 3279;
        public const int CLANS_HELP_REQUESTS_ACTUAL_FREE_HELPS = 3280;
        public const int CLANS_HELP_REQUESTS_ACTUAL_REQUEST_TIME = 3281;
        /// <summary>
        /// These three are declared here but numbered after the news codes below. Declaration order
        /// of constants has no effect in C#, so only the values count, and the next unused clan
        /// number is 3293, not 3290.
        /// </summary>
        public const int CLANS_HELP_REQUESTS_SET_PARTY_REQUEST = 3290;
        public const int CLANS_HELP_REQUESTS_HELP_PARTY_REQUEST = 3291;
        public const int CLANS_HELP_REQUESTS_PARTY_SLOT_COMPLETE = 3292;
        public const int CLANS_USERS_SET_RANK = 3282;
        public const int CLANS_USERS_RANK_CHANGED_CLB = 3283;
        /// <summary>
        /// 3286 to 3289 are the codes passed by SR_3286_ClansNews_RemoveSub through
        /// SR_3289_ClansNews_Remove.
        /// </summary>
        public const int CLANS_NEWS_GET = 3284;
        public const int CLANS_NEWS_ADD_SUB = 3285;
        public const int CLANS_NEWS_REMOVE_SUB = 3286;
        public const int CLANS_NEWS_ADDED_CLB = 3287;
        public const int CLANS_NEWS_REMOVED_CLB = 3288;
        public const int CLANS_NEWS_REMOVE = 3289;
        /// <summary>
        /// Notice codes occupy 3400 to 3402; no 3300 block is defined.
        /// </summary>
        public const int NOTICE_INIT = 3400;
        public const int NOTICE_ADD = 3401;
        public const int NOTICE_REMOVE = 3402;
        /// <summary>
        /// Chat codes run from 3500 to 3510 with 3502 and 3503 unused.
        /// </summary>
        public const int CHAT_INIT = 3500;
        public const int CHAT_PLAYER_ROOM_UPDATE = 3501;
        public const int CHAT_CONNECT = 3504;
        public const int CHAT_SEND_MESSAGE = 3505;
        public const int CHAT_MESSAGE_RECEIVED = 3506;
        public const int CHAT_USER_ADDED = 3507;
        public const int CHAT_USER_REMOVED = 3508;
        public const int CHAT_PRIVATE_ROOM_JOINED = 3509;
        public const int CHAT_DISCONNECT = 3510;
        /// <summary>
        /// Invites use 3600 to 3603 and events 3700 to 3708; the EVENTS_INVITE_ codes form a
        /// sub-group inside the events block.
        /// </summary>
        public const int INVITES_INIT = 3600;
        public const int INVITES_HANDLE = 3601;
        public const int INVITES_HANDLED_CLB = 3602;
        public const int INVITES_CAN_HANDLE = 3603;
        public const int EVENTS_INIT = 3700;
        public const int EVENTS_ACTIVATE = 3701;
        public const int EVENTS_START = 3702;
        public const int EVENTS_END = 3703;
        public const int EVENTS_REMOVE = 3704;
        public const int EVENTS_INVITE_SEND_INVITE = 3705;
        public const int EVENTS_INVITE_LEVEL_UP = 3706;
        public const int EVENTS_INVITE_CONVERT_AWARD = 3707;
        public const int EVENTS_INVITE_RECEIVE_INVITE = 3708;
        /// <summary>
        /// After events the numbering jumps to 4500, leaving 3800 to 4499 unused; 4500 to 4506 are
        /// progress, tutorial and level-up codes.
        /// </summary>
        public const int INIT_PROGRESS = 4500;
        public const int LOADING_PROGRESS = 4501;
        public const int FIRST_INTERACTION = 4502;
        public const int TUTORIAL_START = 4503;
        public const int TUTORIAL_STEP = 4504;
        public const int TUTORIAL_COMPLETE = 4505;
        public const int LEVEL_UP_EVENT = 4506;
        /// <summary>
        /// Account link codes use 4600 to 4604, with PID_LINK_STATUS at 4602 between the Google and
        /// Facebook pairs.
        /// </summary>
        public const int GOOGLE_ID_LINK = 4600;
        public const int GOOGLE_ID_LINK_CONFIRM = 4601;
        public const int PID_LINK_STATUS = 4602;
        public const int FACEBOOK_ID_LINK = 4603;
        public const int FACEBOOK_ID_LINK_CONFIRM = 4604;
        /// <summary>
        /// These 4700 to 4706 quest codes are separate from the 600 block of QUESTS_ codes and the
        /// 700 block of QUEST_BEH_ADDER_ codes.
        /// </summary>
        public const int NEW_QUESTS_INIT = 4700;
        public const int NEW_QUESTS_ACTIVATE = 4701;
        public const int NEW_QUESTS_GENERATED_CLB = 4702;
        public const int NEW_QUESTS_COMPLETE = 4703;
        public const int NEW_QUESTS_CANCEL = 4704;
        public const int QUEST_CHECK_NOTIFICATION = 4705;
        public const int QUEST_UPDATE_VIEW_INFO = 4706;
        /// <summary>
        /// Mailbox codes at 4800 to 4802 are the highest values defined.
        /// </summary>
        public const int MAILBOX_GET_MESSAGES = 4800;
        public const int MAILBOX_GET_MESSAGE_AWARD = 4801;
        public const int MAILBOX_READ_MESSAGE = 4802;

    }

}
