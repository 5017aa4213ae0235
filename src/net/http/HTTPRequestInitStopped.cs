/*
 * Builds an "initStopped" request from init-stop details, app and device info and identifiers,
 * stored as typed fields on the base request and marked Immidiate.
 */
namespace Brirerix.net.http
{
	public class HTTPRequestInitStopped : HTTPRequestBase
	{
		public HTTPRequestInitStopped(string initMessage, float phaseTime, string appVersion,
									  string branch, string deviceName, string deviceType,
									  string OS, string advId, string userKey, int gid = -1)
			: base("initStopped")
		{
			// Null or empty message is sent as "-", as are advId and userKey below; other strings
			// pass unchanged.
			SetString("message", string.IsNullOrEmpty(initMessage) ? "-" : initMessage);
			SetFloat("phaseTime", phaseTime);
			SetString("version", appVersion);
			SetString("branch", branch);
			SetString("deviceName", deviceName);
			SetString("deviceType", deviceType);
			SetString("OS", OS);
			SetString("advId", !string.IsNullOrEmpty(advId) ? advId : "-");
			SetString("userKey", !string.IsNullOrEmpty(userKey) ? userKey : "-");
			// gid is -1 when the caller omits it.
			SetInt("gid", gid);
			Immidiate = true;
		}
	}
}
