/*
 * Builds integer codes that name the context of a purchase check; the trash commands pass
 * NERTypes.TRASH of an object id as the second argument to ResourceCmds.CheckAndBuy. The methods
 * add a category base to a game object id. The fields below are fixed codes with no id part.
 */
namespace Brirerix.controller.storage
{
    /// <summary>
    /// Each id-based method adds the id to a base. The bases sit 10000 apart: 1000000 to 1060000,
    /// then 2000000 to 2030000. Codes from different categories therefore stay apart only while
    /// gameObjectId is between 0 and 9999.
    /// </summary>
    public class NERTypes
    {
        public static int PLANTS(int gameObjectId)
        {
            // Example: PLANTS(42) returns 1000042, while a gameObjectId of 10000 gives 1010000,
            // the same code as ANIMAL_FEED(0).
            return 1000000 + gameObjectId;
        }

        public static int ANIMAL_FEED(int gameObjectId)
        {
            return 1010000 + gameObjectId;
        }

        public static int TRASH(int gameObjectId)
        {
            return 1020000 + gameObjectId;
        }

        public static int ANIMAL_BOOST(int gameObjectId)
        {
            return 1030000 + gameObjectId;
        }

        public static int RESP_BOOST(int gameObjectId)
        {
            return 1040000 + gameObjectId;
        }

        public static int PLANTS_BOOST(int gameObjectId)
        {
            // PLANTS_BOOST uses 1060000 and BUILDER_OPEN below uses 1050000, so the bases do not
            // follow declaration order; check both before choosing a base for a new category.
            return 1060000 + gameObjectId;
        }

        public static int BUILDER_OPEN(int gameObjectId)
        {
            return 1050000 + gameObjectId;
        }

        public static int CRAFT(int gameObjectId)
        {
            return 2000000 + gameObjectId;
        }

        public static int CRAFT_BUY_SLOT(int gameObjectId)
        {
            return 2010000 + gameObjectId;
        }

        public static int CRAFT_SKIP(int gameObjectId)
        {
            return 2020000 + gameObjectId;
        }

        public static int CRAFT_BOOST(int gameObjectId)
        {
            return 2030000 + gameObjectId;
        }

        /// <summary>
        /// The fixed codes are small numbers grouped by hundreds. They stay far below the 1000000
        /// and 2000000 bases, so they cannot equal an id-based code for a non-negative id.
        /// </summary>
        public static int ORDERS = 300;

        public static int SHOP_BUY = 400;

        public static int OPEN_TERRA = 500;

        public static int BALANCER_SLOT = 600;

        public static int BALANCER_SKIP_TIME = 601;

        public static int QUEST_TASK_SKIP = 700;

        public static int QUEST_START_R_TREE = 701;

        public static int MARKET_SKIP_TIME = 800;

        public static int MARKET_BUY_GOOD = 801;

        public static int MARKET_BUY_SLOT = 802;

        public static int PARTY_LOAD_SLOT = 900;

        public static int PARTY_LOAD_FRIEND_SLOT = 902;

        public static int PARTY_TIME_SKIP = 901;

        public static int UPGRADE_STORAGE = 1000;

        public static int ACADEMY_UPGRADE = 1100;

        public static int BOX_SKIP = 1200;

        public static int BOX_FORSE_START = 1201;

        public static int BOX_ITEMS_GET = 1202;

        public static int DEN_HIRE = 1203;

        public static int DEN_BUY_GOOD = 1204;

        public static int PAYMENT_VIRTUAL = 1300;

        public static int BOOSTER = 1400;

        public static int CHECKS = 1500;

        public static int REP_UPGRADE = 1600;

        public static int QUEST_ADDER = 1700;

        public static int QUEST_ADDER_PHASE = 1701;

        public static int QUEST_ADDER_SKIP = 1702;

        public static int QUEST_VIRTUAL_SKIP = 1703;

        public static int CLAN_CREATE = 2000;

        public static int CLAN_PARTY_REQUEST = 2001;
    }

}
