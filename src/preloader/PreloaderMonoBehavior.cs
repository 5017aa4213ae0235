/*
 * Forwards Unity lifecycle callbacks to a GameApplication. Awake initializes it with the
 * serialized View and this game object, and focus, pause, quit and destroy events are passed on
 * unchanged.
 */
using Brirerix.app;
using Brirerix.app.core;
using UnityEngine;

namespace Brirerix.preloader
{
    public class PreloaderMonoBehavior : MonoBehaviour
    {
        [SerializeField]
        public PreloaderView View;
        
        /// <summary>
        /// Created at field initialization, so it already exists when Awake calls Init.
        /// </summary>
        private IApplication app = new GameApplication();

        private void Awake()
        {
            app.Init(View, gameObject);
        }
        
        private void OnApplicationFocus(bool hasFocus)
        {
            app.OnApplicationFocus(hasFocus);
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            app.OnApplicationPause(pauseStatus);
        }

        private void OnApplicationQuit()
        {
            app.OnApplicationQuit();
        }

        private void OnDestroy()
        {
            app.OnApplicationDestroy();
        }
    }
}
