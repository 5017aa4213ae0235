/*
 * Plain record of a session id, a process key and its duration.
 */
namespace Brirerix.statistic.core.data
{
    public class StatAppInitStopped
    {
        public long SessionId;
        public string ProccessKey;
        public float ProccessDuration;
    }
}
