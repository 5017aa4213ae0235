/*
 * Plain record of a session, a user key and integer values by step name.
 */
using System.Collections.Generic;

namespace Brirerix.statistic.core.data
{
    public class StatTutorialInfo
    {
        public long SessionId;
        public string UserKey;
        public Dictionary<string, int> Steps;
    }
}
