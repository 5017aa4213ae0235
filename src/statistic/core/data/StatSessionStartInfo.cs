/*
 * Plain record of a session id, its reload index and a user key.
 */
namespace Brirerix.statistic.core.data
{
    public class StatSessionStartInfo
    {
        public long SessionId;
        public int ReloadIndex;
        public string UserKey;
    }
}
