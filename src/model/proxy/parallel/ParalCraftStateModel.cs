/*
 * Open craft slots keyed by slot index, decoded from a buffer.
 */
using System.Collections.Generic;

namespace Brirerix.model.proxy.parallel
{
    public class ParalCraftStateModel
    {

        public readonly Dictionary<int, ParalCraftSlotModel> Slots = new Dictionary<int, ParalCraftSlotModel>();

        public static ParalCraftStateModel FromBuffer(ByteArray bytes)
        {
            var m = new ParalCraftStateModel();
            // One count byte, then that many slot records; Add throws if two records share an
            // index.
            var slotsSent = bytes.ReadByte();

            for (; slotsSent > 0; slotsSent--)
            {
                var state = ParalCraftSlotModel.FromBuffer(bytes);
                
                m.Slots.Add(state.Index, state);
            }
            
            return m;
        }
    }
}
