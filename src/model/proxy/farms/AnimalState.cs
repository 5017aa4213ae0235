/*
 * Lists animal states; EMPTY is an alias equal to HUNGRY.
 */
namespace Brirerix.model.proxy.farms
{
    public enum AnimalState
    {
        HUNGRY,
        PROCESS,
        COMPLETE,
        EMPTY = HUNGRY
    }
}
