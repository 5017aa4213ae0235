/*
 * Completes once the assigned Sgn signal fires after Start; Reset detaches the listener.
 */
using org.osflash.signals;

namespace Brirerix.Glib.utils.triggers {
    public class TriggerSimple : TriggerAbstract
    {
        public Signal Sgn;

        protected override void start()
        {
            // Sgn must be set before Start; if it is null the trigger never completes.
            if (Sgn == null)
            {
                return;
            }
            Sgn.addOnce(OnSignals);
        }

        void OnSignals()
        {
            Complete();
        }
        protected override void reset()
        {
            if (Sgn == null)
            {
                return;
            }
            Sgn.remove(OnSignals);
        }
    }
}
