/*
 * Sends the ping time and session ID as an immediate "ping" request to Settings.LogUrl, without
 * the timestamp. Init must be called first to supply the data, and it returns this so the call can
 * be chained into execute.
 */
using Glib.utils.commands;
using Brirerix.net.http;
using Brirerix.statistic.core;
using Brirerix.statistic.core.data;

namespace Brirerix.statistic.implementation.HttpCmds
{
    public class HTTPSendToStatPingInfo : ISendToStatPing
    {
        private StatPingInfo _info;

        public void execute()
        {
            var request = new HTTPRequestBase("ping");
            request.SetInt("ping", _info.PingTime);
            request.SetLong("sessionId", _info.SessionId);
            request.Url = Settings.LogUrl;
            request.Immidiate = true;
            request.Send();
        }

        public ICommand Init(StatPingInfo info)
        {
            _info = info;
            return this;
        }
    }
}
