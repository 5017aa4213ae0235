/*
 * Owns the top-level lifecycle and hosts one inner application component on a given GameObject,
 * recreating that component on reload. Unity lifecycle calls are forwarded to the inner app only
 * while one exists. Init must run first, because it stores the GameObject and view that
 * initInnerApp needs and publishes this object through AppData.App for commands such as
 * CmdAppNeedUpdate.
 */
using Brirerix.app.core;
using Brirerix.controller;
using Brirerix.preloader;
using UnityEngine;

namespace Brirerix.app
{
    public class GameApplication : IApplication
    {
        private IInnerApplication _game;
        private PreloaderView _view;
        private GameObject _gameObject;

        public void Init(PreloaderView View, GameObject obj)
        {
            _gameObject = obj;
            _view = View;
            AppData.App = this;

            SettingsConfiguration.Configurate();

            _view.Init();
            initInnerApp();
        }

        public void Reload()
        {
            // A reload waits for the inner app's asynchronous clear to finish, and the once-only
            // handler then swaps in a fresh component. With no inner app yet, one is created at
            // once.
            if (_game != null)
            {
                _game.AppDestroyed.addOnce(onInnerAppDestroyComplete);
                _game.Destroy();
            }
            else
            {
                initInnerApp();
            }
        }

        public void NewVersionAvailable()
        {
            if (_game != null)
            {
                _game.NewVersionAvailable(updateAppVersion);
            }
        }

        /// <summary>
        /// This is passed as the update window's click handler. It opens a URL built from the
        /// application identifier and then closes the app.
        /// </summary>
        private void updateAppVersion()
        {
            Application.OpenURL("market://details?id=" + Application.identifier);
            new CmdCloseApp().execute();
        }

        public void OnApplicationPause(bool pauseStatus)
        {
            if (_game != null)
            {
                _game.OnApplicationPause(pauseStatus);
            }
        }

        public void OnApplicationQuit()
        {
            if (_game != null)
            {
                _game.OnApplicationQuit();
            }
        }

        public void OnApplicationFocus(bool hasFocus)
        {
            if (_game != null)
            {
                _game.OnAppFocus(hasFocus);
            }
        }

        public void OnApplicationDestroy()
        {
            if (_game != null)
            {
                _game.OnDestroyApplication();
            }
        }

        private void onInnerAppDestroyComplete()
        {
            Object.Destroy(_game as MonoBehaviour);
            initInnerApp();
        }

        private void initInnerApp()
        {
            _game = _gameObject.AddComponent<GameInnerApplication>();
            AppData.Application = _game;
            _game.Init(_view);
        }
    }
}
