/*
 * Gives a clock that follows the server's time: Init stores the server's Unix-seconds value with
 * the local time, and CurrentTime adds the local seconds elapsed since then plus DeltaTime.
 */
using System;

namespace Brirerix.net
{
    public class ServerTime : IServerTime
    {
        private int _servertime;
        private int _authtime;

        public int DeltaTime { get; set; }

        public int CurrentTime
        {
            // Example: Init(1000) at local second 5000, read at 5030 with DeltaTime 2, gives 1000
            // + 2 + 30 = 1032.
            get { return _servertime + DeltaTime + ((int)DateTimeOffset.Now.ToUnixTimeSeconds() - _authtime); }
            set { throw new Exception("SetTimeMNotSupported"); }
        }

        public int Timeout { get; private set; }

        public void Init(int servertime, int timeout = 0)
        {
            _servertime = servertime;
            _authtime = (int)DateTimeOffset.Now.ToUnixTimeSeconds();
            Timeout = timeout;
        }

        public ServerTime()
        {
        }
    }
}
