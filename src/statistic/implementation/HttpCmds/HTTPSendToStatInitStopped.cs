/*
 * Reports a stopped startup by sending the session ID, the phase key and its duration in an
 * immediate "initStopped" request to Settings.LogUrl. Init stores the info but, unlike the FPS and
 * ping commands, returns nothing, so it cannot be chained.
 */
using Glib.utils.commands;
using Brirerix.net.http;
using Brirerix.statistic.core;
using Brirerix.statistic.core.data;

namespace Brirerix.statistic.implementation.HttpCmds
{
    public class HTTPSendToStatInitStopped : ISendToStatInitStopped
    {
        private StatAppInitStopped _info;

        public void execute()
        {
            var request = new HTTPRequestBase("initStopped");
            request.SetLong("sessionId", _info.SessionId);
            // "-" is passed as the alternative value for the phase key.
            request.SetStringOrValue("proccess", _info.ProccessKey, "-");
            request.SetFloat("duration", _info.ProccessDuration);
            request.Url = Settings.LogUrl;
            request.Immidiate = true;
            request.Send();
        }

        public void Init(StatAppInitStopped info)
        {
            _info = info;
        }
    }
}
