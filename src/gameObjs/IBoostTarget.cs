/*
 * Exposes a single read-only integer, timerUid.
 */
namespace Brirerix.gameObjs
{
    public interface IBoostTarget
    {
        int timerUid { get; }
    }
}
