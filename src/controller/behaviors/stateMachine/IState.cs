/*
 * Contract for a state-machine state: initialised, possibly asynchronously, then enabled, disabled
 * and destroyed.
 */
namespace Brirerix.controller.behaviors.stateMachine {
    public interface IState {
        bool IsInited { get; }
        bool IsIniting { get; }
        org.osflash.signals.Promise Inited { get; }
        void Initialize();
        void Enable();
        void Disable();
        void Destroy();
    }
}
