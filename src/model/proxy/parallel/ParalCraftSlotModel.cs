/*
 * Saved state of one craft slot, decoded from a binary buffer.
 */
namespace Brirerix.model.proxy.parallel
{
    public class ParalCraftSlotModel
    {
        public int State { get; set; }

        public int RecipeId { get; set; } = -1;

        public int StartTimestamp { get; set; }

        public int Index { get; set; }

        public static ParalCraftSlotModel FromBuffer(ByteArray b)
        {
            var m = new ParalCraftSlotModel
            {
                Index = b.ReadByte(),
                State = b.ReadByte()
            };

            // Fields are read in a fixed order: index and state bytes, then a recipe id unless
            // waiting, then a start time only while processing; a waiting slot keeps RecipeId -1
            // and StartTimestamp 0.
            if (m.State != ParalCraftSlotState.WAITING)
                m.RecipeId = b.ReadShort();

            if (m.State == ParalCraftSlotState.PROCESS)
                m.StartTimestamp = b.ReadInt();

            return m;
        }
    }
}
