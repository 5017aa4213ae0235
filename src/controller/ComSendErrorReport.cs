/*
 * Opens an error-report page in the browser. It serializes the user id, app version and device
 * details to JSON. The JSON is URL-escaped and appended as the data parameter to a base URL chosen
 * by the system language.
 */
using Mivotix.Di;
using Glib.utils.commands;
using UnityEngine;
using Brirerix.controller.utils;
using Brirerix.userData;

namespace Brirerix.controller {
	public class ComSendErrorReport : AsyncCommand {
		[Inject]
		public AppProxy           AppProxy;
		[Inject]
		public IUtilsCmds         UtilsCmds;
		[Inject]
		public UserProxy          Proxy;

		public ComSendErrorReport() {}

		public override void execute() {
			base.execute();
            string jsonString = JsonUtility.ToJson(new UserData {
				gid = Proxy.Gid,
                ver = Settings.FullVersion,
                devname = SystemInfo.deviceName,
                devtype = SystemInfo.deviceType,
                os = SystemInfo.operatingSystem,
            });
			// Russian, Ukrainian and Belarusian systems get the Ru report URL; every other
			// language gets the En one.
			if(Application.systemLanguage == SystemLanguage.Russian || 
				Application.systemLanguage == SystemLanguage.Ukrainian || 
				Application.systemLanguage == SystemLanguage.Belarusian){
				UtilsCmds.OpenUrl(AppProxy.ErrorReportUrlRu + "&data=" + WWW.EscapeURL(jsonString));
			}else{
				UtilsCmds.OpenUrl(AppProxy.ErrorReportUrlEn + "&data=" + WWW.EscapeURL(jsonString));
			}
			
		}
		/// <summary>
		/// The fields are public so that `JsonUtility` includes them in the JSON.
		/// </summary>
		private class UserData{
			public int gid;
			public string ver;
			public string devname;
			public DeviceType devtype;
			public string os;
		}
	}
}
