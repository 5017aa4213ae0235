/*
 * Reports a payment transaction state to the statistics log URL as a "paymentState" request built
 * from a StatPaymentInfo.
 */
using Glib.utils.commands;
using Brirerix.net.http;
using Brirerix.statistic.core.data;

namespace Brirerix.statistic.implementation.HttpCmds
{
	public class HTTPSendPaymentInfo : ICommand
	{
		private StatPaymentInfo _info;

		public HTTPSendPaymentInfo()
		{
		}

		/// <summary>
		/// Must be called before execute, which reads _info; it returns this so that calls can be
		/// chained as Init(info).execute().
		/// </summary>
		public ICommand Init(StatPaymentInfo info) {
			this._info = info;
			return this;
		}

		public void execute() {
			HTTPRequestBase re = new HTTPRequestBase("paymentState");
			re.SetLong("sessionId", this._info.Sessionid);
			re.SetInt("state",this. _info.State);
			re.SetInt("puid", this._info.PaymentUid);
			// A null or empty user key is sent as "-", the placeholder used across these requests.
			re.SetStringOrValue("userKey", this._info.UserKey, "-");

			// Each request here sets Immidiate and the log URL before Send.
			re.Immidiate = true;
			re.Url = Settings.LogUrl;
			re.Send();
		}
	}
}
