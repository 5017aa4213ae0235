/*
 * Initialises the AppsFlyer SDK on Android. It first sets the app id to the package name, then
 * calls init with the dev key and the string "AppsFlyerTrackerCallbacks", and logs only when
 * Settings.USE_LOG is on.
 */
using Glib.utils.commands;
using UnityEngine;

namespace Brirerix.marketing.appsFlyer
{
	public class CmdInitAppsFlyerAndroid : ICommand
	{
		const string AppFlyerDevKey = "YOUR_APPSFLYER_DEV_KEY";
		const string PackageName = "com.example.farmgame";
		#region implemented abstract members of ICommand

		public void execute()
		{
			AppsFlyer.setAppID(PackageName);
			AppsFlyer.init (AppFlyerDevKey, "AppsFlyerTrackerCallbacks");

			if (Settings.USE_LOG) {
				Debug.Log ("CmdInitAppsFlyerAndroid::init");
			}
		}

		#endregion

	}
}
