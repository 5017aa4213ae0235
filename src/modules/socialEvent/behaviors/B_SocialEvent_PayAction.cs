/*
 * While running, forwards each ItemBought from PaySignals as an event carrying the bought uid, and
 * unsubscribes on stop.
 */
using Brirerix.controller.pay;
using Mivotix.Di;

namespace Brirerix.modules.socialEvent.behaviors
{
	public class B_SocialEvent_PayAction : B_SocialEvent
	{
		[Inject]
		public PaySignals PaySignals;

		protected override void _start ()
		{
			base._start ();
			
			PaySignals.ItemBought.add(onItemBought);
		}

        protected override void _stop()
        {
            PaySignals.ItemBought.remove(onItemBought);
            base._stop();
        }

        private void onItemBought(int boughtUid)
        {
            _event(boughtUid);
        }
	}
}
