/*
 * Byte constants for parallel craft slot states: waiting 0, process 1, complete 2.
 */
namespace Brirerix.model.proxy.parallel
{
    public static class ParalCraftSlotState
    {
        public const byte WAITING = 0;
        public const byte PROCESS = 1;
        public const byte COMPLETE = 2;
    }
}
