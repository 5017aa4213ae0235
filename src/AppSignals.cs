/*
 * Holds app-wide event channels. Signal fields cover activity changes, per-frame update, late
 * update, player-prefs changes and user-proxy link changes. Promise fields cover destruction, app
 * load start and init completion.
 */
using org.osflash.signals;

namespace Brirerix
{
    public class AppSignals
    {
        public Signal ActiveChanged = new Signal();
        public Signal Update = new Signal();
        public Signal LateUpdate = new Signal();
        public Signal PlayerPrefsChanged = new Signal();
        public Signal UserProxyLinkedChanged = new Signal();
        public Promise OnDestroy = new Promise();
        public Promise AppStartLoad = new Promise();
        public Promise INIT_APP_COMPLETE = new Promise();

        public AppSignals()
        {

        }
    }
}
