/*
 * Sends a "sessionStart" request to the statistics log URL carrying the session id, the reload
 * index and the user key of a StatSessionStartInfo.
 */
using Glib.utils.commands;
using Brirerix.net.http;
using Brirerix.statistic.core.data;

namespace Brirerix.statistic.implementation.HttpCmds
{
	public class HTTPSendSessionStart : ICommand
	{
		private StatSessionStartInfo _info;

		public HTTPSendSessionStart()
		{
		}

		/// <summary>
		/// Stores the info for the next execute and returns this for chaining; a reused instance
		/// sends whatever was passed last.
		/// </summary>
		public ICommand Init(StatSessionStartInfo info) {
			this._info = info;
			return this;
		}

		public void execute() {
			HTTPRequestBase re = new HTTPRequestBase("sessionStart");
			re.SetLong("sessionId", this._info.SessionId);
			re.SetInt("reloadIndex", this._info.ReloadIndex);
			re.SetStringOrValue("userKey", this._info.UserKey, "-");
			
			re.Immidiate = true;
			re.Url = Settings.LogUrl;
			re.Send();
		}
	}
}
