/*
 * Ready state: only the inherited hire timer and its expiry check.
 */
namespace Brirerix.modules.den.states
{
    public class DenState_ReadyToWork : DenState_Hired
    {
        public DenState_ReadyToWork()
        {
        }
    }
}
