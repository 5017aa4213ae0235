/*
 * Pairs a time value with conditions; IsAccept holds when no conditions are set or when they
 * currently hold.
 */
namespace Brirerix.model.orders
{
    using global::Brirerix.conditions;

    public class OrderTime
    {
        public int Time;
        public ConditionsGroup Conditions;

        public bool IsAccept
        {
            get { return Conditions == null || Conditions.isTrue; }
        }
    }
}
