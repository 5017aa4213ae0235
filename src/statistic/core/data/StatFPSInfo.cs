/*
 * FPS sample with a session ID and timestamp. ToString prints all three fields.
 */
namespace Brirerix.statistic.core.data
{
    public class StatFPSInfo
    {
        public int FPS;
        public long SessionId;
        public int Timestamp;

        public override string ToString()
        {
            return string.Format("FPS={0} SessionId={1} Timestamp={2}", FPS, SessionId, Timestamp);
        }
    }
}
