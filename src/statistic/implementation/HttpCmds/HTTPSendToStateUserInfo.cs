/*
 * Sends a "userInfo" request describing the app build, the device, the user's keys, the server
 * address, the level and gid, all taken from a StatUserInfo.
 */
using Brirerix.net.http;
using Brirerix.statistic.core;
using Brirerix.statistic.core.data;
using Brirerix.statistic.implementation;
using Glib.utils.commands;

namespace Brirerix.statistic.implementation.HttpCmds
{
	public class HTTPSendToStateUserInfo : ISendUserInfo, ICommand
	{
		private StatUserInfo _info;

		public HTTPSendToStateUserInfo()
		{
		}

		public ICommand Init(StatUserInfo info) {
			this._info = info;
			return this;
		}

		public void execute() {
			HTTPRequestBase re = new HTTPRequestBase("userInfo");
			re.SetLong("sessionId", this._info.SessionId);
			// Every string field falls back to "-" when it is null or empty, while the level and
			// gid integers are sent as they are.
			re.SetStringOrValue("appVersion", this._info.AppVersion, "-");
			re.SetStringOrValue("appBranch", this._info.AppBranch, "-");
			re.SetStringOrValue("deviceName", this._info.DeviceName, "-");
			re.SetStringOrValue("deviceModel", this._info.DeviceModel, "-");
			re.SetStringOrValue("os", this._info.OperationSystem, "-");
			re.SetStringOrValue("advId", this._info.AdvId, "-");
			re.SetStringOrValue("userKey", this._info.Userkey, "-");
			re.SetStringOrValue("server", _info.Server, "-");
			re.SetInt("level", this._info.Level);
			re.SetInt("gid", this._info.Gid);

			re.Immidiate = true;
			re.Url = Settings.LogUrl;
			re.Send();
		}
	}
}
