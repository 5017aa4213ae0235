/*
 * Command that sets the AppsFlyer app ID from the package name, starts the SDK with the dev key
 * and callback name, and logs a line when Settings.USE_LOG is on.
 */
using Glib.utils.commands;
using UnityEngine;

namespace DefaultNamespace
{
    public class CmdInitAppsFlyerAndroid : ICommand
    {
        private const string AppFlyerDevKey = "YOUR_APPSFLYER_DEV_KEY";
        private const string PackageName = "com.example.app";

        public void execute()
        {
            // The app ID is set before init is called.
            AppsFlyer.setAppID(PackageName);
            AppsFlyer.init(AppFlyerDevKey, "AppsFlyerTrackerCallbacks");
            if (Settings.USE_LOG)
            {
                Debug.Log("CmdInitAppsFlyerAndroid::init");
            }
        }
    }
}
