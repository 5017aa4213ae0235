/*
 * Decodes one order slot's state from a buffer and reports the time left in a timed state.
 */
namespace Brirerix.model.orders
{
    using global::Glib.utils;
    using global::Brirerix.model.orders;

    public class OrderStateModel
    {
        public int State { get; set; }

        public int Id;
        public int Time;
        public bool IsActive;
        public double TimestampActivate;
        public double TimestampState;

        public OrderModel Order;
        public bool HasOrder { get { return Order != null; } }

        public int SkipId = -1;

        public BooleanComposite IsLocked = new BooleanComposite(false);

        public override string ToString()
        {
            return string.Format("OrderStateModel id={0} state={1} hasOrder={2}", Id, State, HasOrder);
        }

        /// <summary>
        /// Time counts from TimestampState and the result is clamped at zero. Time 60 with
        /// TimestampState 1000 gives 30 at time 1030 and 0 at time 1100.
        /// </summary>
        public double GetLeftTime(double currentTime)
        {
            var leftTime = Time - (currentTime - TimestampState);
            return leftTime > 0d ? leftTime : 0d;
        }

        /// <summary>
        /// Reads a short id and an active flag, and only an active slot goes on to an int
        /// activation time, a byte state and an int state time. IN_RESPAWN_DECLINE adds an int Time
        /// and a short SkipId; otherwise SkipId stays -1. IN_ORDER and IN_AWARD add an order, which
        /// is null when the buffer is already exhausted.
        /// </summary>
        public static OrderStateModel fromBuffer(ByteArray buffer)
        {
            var result = new OrderStateModel();
            result.Id = buffer.ReadShort();
            result.IsActive = buffer.ReadBoolean();
            if (result.IsActive) {
                result.TimestampActivate = buffer.ReadInt();
                result.State = buffer.ReadByte();
                result.TimestampState = buffer.ReadInt();
                if (result.State == OrderStates.IN_RESPAWN_DECLINE) {
                    result.Time = buffer.ReadInt();
                    result.SkipId = buffer.ReadShort();
                }

                if (result.State == OrderStates.IN_ORDER || result.State == OrderStates.IN_AWARD) {
                    result.Order = OrderModel.fromBuffer(buffer);
                }
            }
            return result;
        }
    }
}
