/*
 * Pairs a startup phase key with the time it took.
 */
namespace Brirerix.statistic.core.data
{
    public struct StatProccessDuration
    {
        public string Key;
        public float Duration;
    }
}
