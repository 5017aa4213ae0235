using Brirerix.model.box;

namespace Brirerix.script
{
    /// <summary>
    /// Box slot states as the unpack tutorial names them.
    /// </summary>
    public static class SlotState
    {
        public const int INACTIVE = BoxSlotStates.CRAFT_WAIT;
        public const int UNPACK_ACTIVE = BoxSlotStates.CRAFT_WORK;
        public const int UNPACK_COMPLETE = BoxSlotStates.CRAFT_COMPLETE;
    }
}
