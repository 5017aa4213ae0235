/*
 * Obsolete enum of five craft slot states; any use draws a compiler warning.
 */
namespace Brirerix.model.proxy.craft
{
    [System.Obsolete]
    public enum CraftSlotStates
    {
        Closed,
        Empty,
        Wait,
        Complete,
        Process
    }
}
