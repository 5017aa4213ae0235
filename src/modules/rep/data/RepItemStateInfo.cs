/*
 * Holds one item's upgrade state; levelIndex -1 means it was never upgraded. fromBuffer reads the
 * item id, the level as a short and the decor flag, in that order.
 */
namespace Brirerix.modules.rep.data {
    public class RepItemStateInfo {
        public int levelIndex = -1;
        public int itemId;
        public bool decorIsReceived;

        public RepItemStateInfo(int item_id)
        {
            itemId = item_id;
        }
        public RepItemStateInfo() : this(0)
        {
        }

        public virtual void fromBuffer(ByteArray buffer)
        {
            itemId = buffer.ReadShort();
            levelIndex = buffer.ReadShort();
            decorIsReceived = buffer.ReadBoolean();
        }
    }
}
