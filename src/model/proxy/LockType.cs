/*
 * Lists two lock kinds, UI and Map, with UI as zero.
 */
namespace Brirerix.model.proxy
{
    public enum LockType
    {
        UI,
        Map
    }
}
