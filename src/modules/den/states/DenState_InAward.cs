/*
 * Award state: the hire timer runs, but its expiry does nothing.
 */
namespace Brirerix.modules.den.states
{
    public class DenState_InAward : DenState_Hired
    {
        public DenState_InAward()
        {
        }

        protected override void onHireTimeIsOut()
        {
        }
    }
}
