/*
 * Lists craft states; IDLE is an alias equal to WAIT.
 */
namespace Brirerix.model.proxy.craft
{
    public enum CraftStates
    {
        WAIT,
        WORK,
        IDLE = WAIT
    }
}
