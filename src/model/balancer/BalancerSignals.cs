/*
 * Bundle of events shared by balancer code: plain signals, a Promise named Inited and a
 * PrioritySignal for award collection. All are created with the instance, so listeners can
 * subscribe before anything is dispatched.
 */
using org.osflash.signals;

namespace Brirerix.model.balancer
{
	public class BalancerSignals
	{
		public Signal<int> Activated = new Signal<int>();
		public Promise Inited = new Promise ();
		
		// slotIndex, data
		public Signal<int, int> SlotStateChanged = new Signal<int, int>();
		
		// balancerIndex, awardIndex
		public Signal<int, int> GetAward = new Signal<int, int>();
		
		public Signal<int> StateChanged = new Signal<int>();
		public Signal<int> TimeChanged = new Signal<int>();
		public Signal GetNewOrderFlagChanged = new Signal();
		
		public Signal<int, int> BALANCER_ORDER_COMPLETE = new Signal<int, int> ();
		public PrioritySignal<int, int, int> BALANCER_COLLECT_AWARD = new PrioritySignal<int, int, int> ();
		public Signal<int, int, int> BALANCER_SLOT_LOADED = new Signal<int, int, int> ();
	}
}
