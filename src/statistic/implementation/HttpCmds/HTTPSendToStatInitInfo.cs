/*
 * Sends startup phase durations as an immediate "initComplete" request to Settings.LogUrl, with
 * the session ID and the phases joined as key:duration pairs. Init must run before execute.
 */
using System.Linq;
using Glib.utils.commands;
using Brirerix.net.http;
using Brirerix.statistic.core;
using Brirerix.statistic.core.data;

namespace Brirerix.statistic.implementation.HttpCmds
{
    public class HTTPSendToStatInitInfo : ICommand
    {
        private StatAppInitInfo _info;


        public void execute()
        {
            // With no phases recorded, nothing is sent.
            if (_info.Proccesses.Count > 0)
            {
                var request = new HTTPRequestBase("initComplete");
                request.SetLong("sessionId", _info.SessionId);
                // Example: phases A for 1.5 and B for 0.2 become "A:1.5,B:0.2".
                var s = string.Join(",", _info.Proccesses.Select(x => string.Format("{0}:{1}", x.Key, x.Duration)));
                request.SetStringOrValue("initPhases", s, "-");
                request.Immidiate = true;
                request.Url = Settings.LogUrl;
                request.Send();
            }
        }

        public ICommand Init(StatAppInitInfo info)
        {
            _info = info;
            return this;
        }
    }
}
