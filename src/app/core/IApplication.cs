using Brirerix.preloader;
using UnityEngine;

namespace Brirerix.app.core
{
    /// <summary>
    /// The outer application that outlives reloads; the preloader forwards Unity's lifecycle to it.
    /// </summary>
    public interface IApplication
    {
        void Init(PreloaderView View, GameObject obj);

        void Reload();

        void NewVersionAvailable();

        void OnApplicationPause(bool pauseStatus);

        void OnApplicationQuit();

        void OnApplicationFocus(bool hasFocus);

        void OnApplicationDestroy();
    }
}
