/*
 * Order state codes; PerformNow aliases IN_AWARD, so both are 4.
 */
namespace Brirerix.model.orders
{
    public class OrderStates
    {
        public const int WAIT_ORDER = 0;
        public const int IN_ORDER = 1;
        public const int IN_RESPAWN_DECLINE = 2;
        public const int PerformNow = IN_AWARD;
        public const int IN_AWARD = 4;
    }
}
