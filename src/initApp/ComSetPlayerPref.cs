/*
 * Writes one string to PlayerPrefs, then runs the prefs reader command and signals that prefs
 * changed. Init sets the name and value and returns the command, so callers can chain Init(name,
 * value).execute().
 */
using Glib.utils.commands;
using Brirerix.app;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.initApp
{
    public class ComSetPlayerPref : Command
    {
        // DI
        [Inject]
        public ComGetPlayerPrefs ComGetPlayerPrefs;
        [Inject]
        public AppSignals AppSignals;
        public string PrefsName = string.Empty;
        public string PrefsValue = string.Empty;

        public ComSetPlayerPref()
        {
        }

        public override void execute()
        {
            base.execute();
            // An empty name does nothing: there is no write, no re-read and no signal.
            if (string.Empty == PrefsName)
            {
                return;
            }

            PlayerPrefs.SetString(PrefsName, PrefsValue);
            ComGetPlayerPrefs.execute();
            AppSignals.PlayerPrefsChanged.dispatch();
        }

        public ICommand Init(string aPlayerPrefs, string aPrefsValue)
        {
            PrefsName = aPlayerPrefs;
            PrefsValue = aPrefsValue;
            return this;
        }
    }
}
