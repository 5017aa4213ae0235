/*
 * Plain record of a session, a user key and a list of process durations.
 */
using System.Collections.Generic;

namespace Brirerix.statistic.core.data
{
    public class StatListProccessDuration
    {
        public long SessionId;
        public string UserKey;
        public List<ProcessDuration> Proccesses;
    }
}
