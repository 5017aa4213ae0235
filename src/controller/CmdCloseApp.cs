/*
 * Closes the application. On Android it finishes the current Unity activity through Java interop
 * and picks the Java method by API level. On every other platform it calls `Application.Quit`.
 */
using UnityEngine;

namespace Brirerix.controller
{
	public class CmdCloseApp {
		public CmdCloseApp() {
		}

		public void execute() {
            if(Application.platform == RuntimePlatform.Android){
                // Takes the three characters after the first hyphen in the OS string as the API
                // level. For example, "30 (" gives "30 ", and `int.Parse` reads that as 30 because
                // it allows trailing whitespace. Text that is not a number throws.
                int version = int.Parse(SystemInfo.operatingSystem.Substring(SystemInfo.operatingSystem.IndexOf("-", System.StringComparison.Ordinal) + 1, 3));
                if(Settings.USE_LOG){
                    Debug.Log("CmdQuiteApp : Android SDK Level = " + version);
                }
                // `finishAndRemoveTask` is only available from Android API level 21, so older
                // systems use `finish` instead.
                if(version < 21){
                    AndroidJavaClass jcUnityPlayer= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject jcUnityActivity = jcUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		            jcUnityActivity.Call("finish");
                }else{
                    AndroidJavaClass jcUnityPlayer= new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject jcUnityActivity = jcUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		            jcUnityActivity.Call("finishAndRemoveTask");
                }
            }else{
                Application.Quit();
            }
		}
	}
}
