using Brirerix.preloader;
using Mivotix.Di;
using org.osflash.signals;

namespace Brirerix.app.core
{
    /// <summary>
    /// One build-to-clear lifetime of the game, as the outer application and the build and clear commands see it.
    /// </summary>
    public interface IInnerApplication
    {
        Signal AppDestroyed { get; }
        Signal UpdateSignal { get; }
        Signal LateUpdateSignal { get; }
        Signal AppDestroyStart { get; }
        Signal AppToErrorState { get; }
        Signal AppPauseChanged { get; }

        App MainSceneApp { get; set; }
        IInjector DI { get; set; }
        bool IsPaused { get; set; }
        int AppPauseChangeFrame { get; set; }
        InnerApplicationState State { get; set; }

        void Init(PreloaderView view);

        void Destroy();

        void OnApplicationPause(bool pauseStatus);

        void NewVersionAvailable(System.Action okClick);

        void OnApplicationQuit();

        void OnAppFocus(bool isFocused);

        void OnDestroyApplication();

        void OnAppToErrorState();
    }
}
