/*
 * Sends the FPS value and session ID as an immediate "fps" HTTP request to Settings.LogUrl,
 * without the timestamp. Init must be called first to supply the data, and it returns this so the
 * call can be chained into execute.
 */
using Glib.utils.commands;
using Brirerix.net.http;
using Brirerix.statistic.core;
using Brirerix.statistic.core.data;

namespace Brirerix.statistic.implementation.HttpCmds
{
    public class HTTPSendToStatFPSInfo : ISendToStatFPS
    {
        private StatFPSInfo _info;

        public ICommand Init(StatFPSInfo info)
        {
            _info = info;
            return this;
        }

        public void execute()
        {
            var request = new HTTPRequestBase("fps");
            request.SetInt("fps", _info.FPS);
            request.SetLong("sessionId", _info.SessionId);
            request.Immidiate = true;
            request.Url = Settings.LogUrl;
            request.Send();
        }
    }
}
