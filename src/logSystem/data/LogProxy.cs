/*
 * In-memory store of log entries grouped by log code, with each group kept sorted by timestamp,
 * plus a lookup of the previous time a code was logged.
 */
using System.Collections.Generic;
using Brirerix.statistic.core.data;

namespace Brirerix.logSystem.data
{
    public class LogProxy
    {
        public const int DELTA_TIME_OF_SEND_SAME_LOG_CODE = 15;
        public readonly Dictionary<string, float> ProccessDurations = new Dictionary<string, float>();
        private readonly Dictionary<int, List<StatLogInfo>> _logs = new Dictionary<int, List<StatLogInfo>>();

        public void Add(StatLogInfo Info)
        {
            if(_logs.ContainsKey(Info.LogCode) == false)
            {
                _logs[Info.LogCode] = new List<StatLogInfo>();
            }
            List<StatLogInfo> logs = _logs[Info.LogCode];
            logs.Add(Info);
            // The whole group is re-sorted on every Add, so entries added out of order still end
            // up oldest first.
            logs.Sort(sortByTime);
        }

        private int sortByTime(StatLogInfo x, StatLogInfo y)
        {
            if(x.Timestamp > y.Timestamp)
                return 1;
            if (x.Timestamp < y.Timestamp)
                return -1;
            return 0;
        }

        /// <summary>
        /// Returns the newest timestamp for this code that belongs to another entry. With stored
        /// timestamps 100 and 130, passing the 130 entry gives 100 and passing an unstored entry
        /// gives 130. A code with no other entry gives 0.
        /// </summary>
        public int LastLogTime(StatLogInfo info)
        {
            if (_logs.ContainsKey(info.LogCode))
            {
                List<StatLogInfo> logs = _logs[info.LogCode];
                if (logs.Count > 0)
                {
                    StatLogInfo log = logs[logs.Count - 1];
                    if (log.Equals(info) == false)
                        return log.Timestamp;
                    
                    if (logs.Count > 1)
                    {
                        return logs[logs.Count - 2].Timestamp;
                    }
                }
            }
            return 0;
        }
    }
}
