/*
 * Plain data holder pairing a market good's id with its sale value.
 */
using Brirerix.items;
using Brirerix.conditions;

namespace Brirerix.confs {
    namespace market { 
        public class MarketGoodViewInfo
        {
            public int id;
            public int sale;
        }
    }
}
