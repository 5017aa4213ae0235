/*
 * Groups application-wide signals and one-time promises for injection. The frame, pause and
 * destroy signals are read through AppData.Application. When that is null, each read returns a
 * new, unshared Signal, so handlers added to it never reach the application's signal. The
 * remaining signals and promises are separate objects belonging to each AppSignals instance.
 */
namespace Brirerix.app
{
    using Brirerix.app.core;
    using org.osflash.signals;
    using UnityEngine;

    public class AppSignals
    {
        public Signal PauseChanged
        {
            get { return AppData.Application != null ? AppData.Application.AppPauseChanged : new Signal(); }
        }

        public Signal PlayerPrefsChanged = new Signal();

        public Signal UserProxyLinkedChanged = new Signal();

        public Signal Update
        {
            get { return AppData.Application != null ? AppData.Application.UpdateSignal : new Signal(); }
        }

        public Signal LateUpdate
        {
            get { return AppData.Application != null ? AppData.Application.LateUpdateSignal : new Signal(); }
        }

        public Signal OnDestroy
        {
            get { return AppData.Application != null ? AppData.Application.AppDestroyStart : new Signal(); }
        }

        public Promise StartInitApp = new Promise();

        public Promise SessionIdCalculated = new Promise();

        public Promise INIT_APP_COMPLETE = new Promise() ;

        public Promise HidePreloader = new Promise();
    }
}
