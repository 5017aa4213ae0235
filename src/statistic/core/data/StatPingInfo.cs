/*
 * Ping time, session ID and timestamp. ToString prints only the ping time and timestamp.
 */
namespace Brirerix.statistic.core.data
{
public class StatPingInfo
    {
        public int PingTime;
        public long SessionId;
        public int Timestamp;

        public override string ToString()
        {
            return string.Format("PingTime={0} Timestamp={1}"
                , PingTime, Timestamp);
        }
    }
}
