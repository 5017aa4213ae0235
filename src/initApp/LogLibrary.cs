using Brirerix.logSystem.data;

namespace Brirerix.initApp
{
	/// <summary>
	/// Names of the start-up log and error codes; the values are those of ErrorCode.
	/// </summary>
	public static class LogLibrary
	{
		public static class AppErrorId
		{
			public const int AdvIdGetFailed = ErrorCode.InitTaskError;
			public const int ServerListEmpty = ErrorCode.GetServersError;
			public const int ServerUnavailable = ErrorCode.GetServersError2;
			public const int ServerRequestStatusUnknown = ErrorCode.GetServersUnknownStatus;
			public const int BackgroundLoad = ErrorCode.BGLoadError;
		}

		public static class AppLogId
		{
			public const int HandShakeError = ErrorCode.GetServersHttpRequestError;
			public const int ApkNeedUpdate = ErrorCode.LogNeedUpdate;
		}
	}
}
