/*
 * No-hire state: keeps no timer, and leftHireTime stays 0.
 */
namespace Brirerix.modules.den.states
{
    using Brirerix.modules.stateMachine;

    public class DenState_Undefined : DenState
    {
        public DenState_Undefined()
        {
        }
    }
}
