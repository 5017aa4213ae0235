/*
 * Runs one load cycle of the game inside a MonoBehaviour. Init either shows a low-disk-space
 * window or builds a fresh injector and starts CmdAppBuild. Destroy or OnDestroyApplication runs
 * CmdAppClear, which ends by firing AppDestroyed. Unity's per-frame, pause and focus callbacks are
 * turned into signals that the commands subscribe to. At most one build and one clear command are
 * held, and resetCmds stops both before a new one starts.
 */
using Brirerix.app.cmds;
using Brirerix.app.core;
using Brirerix.preloader;
using Brirerix.statistic.core.data;
using UnityEngine;
using Mivotix.Di;
using Brirerix.logSystem;
using Brirerix.rl;
using org.osflash.signals;
using SimpleDiskUtils;

namespace Brirerix.app
{
    public class GameInnerApplication : MonoBehaviour, IInnerApplication
    {
        private CmdAppClear _clearApp;
        private CmdAppBuild _buildApp;
        private PreloaderLogHandler _logHandler;
        public Signal AppDestroyed { get; } = new Signal();
        public Signal UpdateSignal { get; } = new Signal();
        public Signal LateUpdateSignal { get; } = new Signal();

        public Signal AppFocusChanged { get; } = new Signal();
        public Signal AppDestroyStart { get; } = new Signal();
        public Signal AppToErrorState { get; } = new Signal();
        public Signal AppPauseChanged { get; } = new Signal();
        private PreloaderView _view;
        public App MainSceneApp { get; set; }
        public IInjector DI { get; set; }
        public bool IsPaused { get; set; }
        public bool IsFocused { get; set; }
        public int AppPauseChangeFrame { get; set; }
        public InnerApplicationState State { get; set; }

        public void Init(PreloaderView view)
        {
            // Counts every inner app start, including those after a reload.
            Settings.ReloadAttempt += 1;
            _view = view;
            State = InnerApplicationState.NotLoaded;

            if (DiskUtils.CheckAvailableSpace(true) < Settings.REQUIRED_SPACE)
            {
                toSpaceRequierd();
            }
            else
            {
                build();
            }
        }

        public void Destroy()
        {
            resetCmds();
            if (_logHandler != null)
            {
                _logHandler.Stop();
            }

            _clearApp = new CmdAppClear();
            // DI may already be null here, after the space-required path or a previous clear, so
            // the command then runs with its injected fields unset.
            DI?.InjectInto(_clearApp);
            _clearApp.Init(_view, this, this);
            _clearApp.Execute();
        }

        public void Update()
        {
            UpdateSignal.dispatch();
        }

        public void LateUpdate()
        {
            LateUpdateSignal.dispatch();
        }

        public void OnApplicationPause(bool pauseStatus)
        {
            // Only real changes are dispatched, and the frame number lets listeners tell when the
            // change happened.
            if (IsPaused != pauseStatus)
            {
                IsPaused = pauseStatus;
                AppPauseChangeFrame = Time.frameCount;

                AppPauseChanged.dispatch();
            }
        }

        public void NewVersionAvailable(System.Action okClick)
        {
            // Stops any running build or clear before the view switches to the update state. The
            // view's click then calls okClick.
            resetCmds();
            _view.Clicked = okClick;
            _view.ToUpdateState();
        }

        public void OnApplicationQuit()
        {
            OnDestroyApplication();
        }

        public void OnAppFocus(bool isFocused)
        {
            IsFocused = isFocused;
            AppFocusChanged.dispatch();
        }

        public void OnAppToErrorState()
        {
            _buildApp?.Reset();
            _buildApp = null;
            // This needs DI, so it only works while an injector from build() is set.
            var toErrorState = DI.InstantiateUnmapped<CmdAppToErrorState>();
            toErrorState.Execute();
        }


        public void OnDestroyApplication()
        {
            // A clear that is already running sets InClear, so a repeated quit or destroy call
            // does not start a second one.
            if (State == InnerApplicationState.InClear)
            {
                return;
            }

            _clearApp = new CmdAppClear();
            DI?.InjectInto(_clearApp);
            _clearApp.Init(_view, this, this);
            _clearApp.Execute();
        }


        private void build()
        {
            DI = new Injector(false);

            AppConfig appConfig = new AppConfig()
            {
                injector = DI
            };

            appConfig.configure();


            // The log handler forwards log events to the preloader view during the build. It is
            // stopped when the build completes or the app is destroyed.
            _logHandler = new PreloaderLogHandler();
            _logHandler.Start(DI, _view);
            resetCmds();


            _buildApp = DI.InstantiateUnmapped<CmdAppBuild>();
            // The component itself is the coroutine host, so the build's coroutines live and die
            // with it.
            _buildApp.Init(this, _view, this);
            _buildApp.OnComplete.addOnce(_buildComplete);
            _buildApp.Execute();
        }

        private void _buildComplete(Glib.utils.commands.IAsyncCom com)
        {
            // A completion from an older build command that has already been replaced is ignored.
            if (_buildApp == com && _logHandler != null)
            {
                _logHandler.Stop();
            }
        }


        private void toSpaceRequierd()
        {
            // The window's texts come from the preloader texts, which only an injector can give.
            DI = new Injector(false);
            new AppConfig() { injector = DI }.configure();
            DI.InstantiateUnmapped<CmdConfigurateLocalize>().Execute();
            _view.ToSpaceRequiredState();
            DI = null;
            // This is Object.Destroy(null), not the instance Destroy, so it does nothing: a clear
            // would show the view again and hide the window.
            Destroy(null);
        }

        private void resetCmds()
        {
            _clearApp?.Reset();
            _clearApp = null;

            _buildApp?.Reset();
            _buildApp = null;
        }
    }
}
