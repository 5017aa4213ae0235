/*
 * Session ID plus a list of phase durations. ToString joins the entries as key:duration separated
 * by commas, for example A:1.5,B:0.2.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brirerix.statistic.core.data
{
    public class StatAppInitInfo
    {
        public long SessionId;
        public readonly List<StatProccessDuration> Proccesses = new List<StatProccessDuration>();

        public override string ToString()
        {
            var rStrings = Proccesses.Select(x => x.Key + ":" + x.Duration);
            return string.Join(",", rStrings.ToArray());
        }
    }
}
