/*
 * Good paid for in game items, with a current and an old cost.
 */
using Brirerix.items;

namespace Brirerix.model.proxy.payment
{
    public class PayGoodInfoVirtual : PayGoodInfoBase
    {
        public ItemPoint Cost;
        public ItemPoint OldCost;
    }
}
