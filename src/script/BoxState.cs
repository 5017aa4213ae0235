using Brirerix.model.box;

namespace Brirerix.script
{
    /// <summary>
    /// Box slot states as the scripts name them: a box waiting to be started, being opened, and
    /// ready.
    /// </summary>
    public static class BoxState
    {
        public const int BOX_STATE_CHOICE = BoxSlotStates.CRAFT_WAIT;
        public const int BOX_STATE_BUILDING = BoxSlotStates.CRAFT_WORK;
        public const int BOX_STATE_READY = BoxSlotStates.CRAFT_COMPLETE;
    }
}
