/*
 * Contract for a transition from one state to another, announcing its end through Complete.
 */
using org.osflash.signals;

namespace Brirerix.controller.behaviors.stateMachine {
    public interface IStateTransition {
        Signal Complete { get; }
        void Start(IState oldState, IState targetState);
        void Reset();
        void Destroy();
    }
}
