/*
 * Plain timer state: a uid, a timestamp, a Time that starts at -1, and started and complete flags.
 */
namespace Brirerix.model.proxy.timers
{
    public class TimerModel
    {
        public int Uid;

        public int Timestamp;

        public int Time = -1;

        public bool IsComplete;
        
        public bool IsStarted;
    }
}
