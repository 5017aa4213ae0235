/*
 * Sends the recorded startup process durations as a single "initComplete" request, encoding every
 * process as a key, duration and completion flag in one comma-separated field.
 */
using System;
using Glib.utils.commands;
using Brirerix.net.http;
using Brirerix.statistic.core;
using Brirerix.statistic.core.data;
using System.Linq;
using System.Globalization;

namespace Brirerix.statistic.implementation.HttpCmds
{
	public class HTTPSendToStatProccessDuration : ISendToStatAppInit, ICommand
	{
		private StatListProccessDuration _info;

		public HTTPSendToStatProccessDuration()
		{
		}

		public void execute() {
			// An empty list sends nothing at all.
			if (this._info.Proccesses.Count > 0) {
				HTTPRequestBase re = new HTTPRequestBase("initComplete");
				re.SetLong("sessionId", this._info.SessionId);
				// Each entry is formatted as "key:duration:flag" with the invariant culture, so
				// decimals always use a dot; for example, a completed process "Load" of 2.5
				// becomes "Load:2.5:1", and entries are joined by commas.
				string p = String.Join(",", _info.Proccesses.Select(x => String.Format(CultureInfo.InvariantCulture, "{0}:{1}:{2}", x.Key, x.Duration, (x.IsComplete) ? 1 : 0)));
				re.SetStringOrValue("initPhases", p, "-");
				re.SetStringOrValue("userKey", this._info.UserKey, "-");
				
				re.Immidiate = true;
				re.Url = Settings.LogUrl;
				re.Send();
			}
		}

		public ICommand Init(StatListProccessDuration info) {
			this._info = info;
			return this;
		}
	}
}
