/*
 * Sends an "appError" request with a log entry's code, message, tutorial step, level, network type
 * and user key. The message, with any stack trace appended, is cut to a fixed length before
 * sending.
 */
using Brirerix.net.http;
using Brirerix.statistic.core;
using Brirerix.statistic.core.data;
using Glib.utils.commands;

namespace Brirerix.statistic.implementation.HttpCmds
{
	public class HTTPSendToStatLogInfo : ISendToStatLogInfo, ICommand
	{
		/// <summary>
		/// Maximum character count of the combined message field.
		/// </summary>
		private const int LIMIT = 500;

		private StatLogInfo _info;

		public HTTPSendToStatLogInfo()
		{
		}

		public void execute() {
			HTTPRequestBase re = new HTTPRequestBase("appError");
			re.SetLong("sessionId", this._info.SessionId);
			re.SetStringOrValue("code", this._info.LogCodeString, "-");
			// When a stack trace exists it is appended after the message, and the whole string is
			// then truncated together, so a long message can push the trace out entirely.
			if ((string.IsNullOrEmpty(this._info.StackTrace))) {
				re.SetStringOrValue("message", getLimitedMessage(this._info.Message), "-");
			}
			else {
				re.SetStringOrValue("message", getLimitedMessage(this._info.Message + "/// StackTrace=" + this._info.StackTrace), "-");
			}
			re.SetStringOrValue("tutorialStep", this._info.TutorialState, "-");
			re.SetInt("level", this._info.Level);
			re.SetStringOrValue("netType", this._info.InternetReachability, "-");
			re.SetStringOrValue("userKey", this._info.UserKey, "-");

			re.Url = Settings.LogUrl;
			re.Immidiate = true;
			re.Send();
		}

		public ICommand Init(StatLogInfo info) {
			this._info = info;
			return this;
		}

		/// <summary>
		/// Null or empty gives "-", and anything longer than LIMIT keeps only its first 500
		/// characters; for example, a 620-character text is sent as its first 500.
		/// </summary>
		private string getLimitedMessage(string message) {
			if ((string.IsNullOrEmpty(message))) {
				return "-";
			}
			if ((message.Length > LIMIT)) {
				return message.Substring(0, LIMIT);
			}
			return message;
		}
	}
}
