using Brirerix.modules.stateMachine;

namespace Brirerix.modules.den.states
{
    public class DenState_Undefined : DenState
    {
        public DenState_Undefined()
        {
        }
    }
}
