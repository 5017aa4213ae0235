/*
 * Box events: six Signal<int> events for slot lifecycle changes and two Promises, Activate and
 * Inited. All are created along with the instance.
 */
using org.osflash.signals;

namespace Brirerix.model.box
{
	public class BoxSignals
	{
		public Promise Activate = new Promise ();
		public Promise Inited = new Promise ();
		
		public Signal<int> SlotStartCraft = new Signal<int>();
		public Signal<int> SlotWorkComplete = new Signal<int>();
		public Signal<int> SlotCollected = new Signal<int>();
		public Signal<int> SlotStateChanged = new Signal<int>();
		public Signal<int> SlotMediatorAdded = new Signal<int> ();
		public Signal<int> SlotMediatorRemoved = new Signal<int> ();
	}
}
