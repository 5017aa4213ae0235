/*
 * Five separate Signal instances, one per parallel-craft event, are created with each
 * ParalCraftSignals object. Code that wants to react to an event must add its listener to that
 * event's field, because a dispatch on one field reaches only the listeners added to that same
 * field.
 */
using org.osflash.signals;

namespace Brirerix.model.proxy.parallel
{
	/// <summary>
	/// Signals of parallel crafts, each carrying the craft object and the slot concerned.
	/// </summary>
	public class ParalCraftSignals
	{
		public Signal<ParalCraftObjectModel, ParalCraftSlotModel> CraftStarted = new Signal<ParalCraftObjectModel, ParalCraftSlotModel>();
		public Signal<ParalCraftObjectModel, ParalCraftSlotModel> SlotAdded = new Signal<ParalCraftObjectModel, ParalCraftSlotModel>();
		public Signal<ParalCraftObjectModel, ParalCraftSlotModel> SlotStateChanged = new Signal<ParalCraftObjectModel, ParalCraftSlotModel>();
		public Signal<ParalCraftObjectModel, ParalCraftSlotModel> SlotTimeOffset = new Signal<ParalCraftObjectModel, ParalCraftSlotModel>();
		public Signal<ParalCraftObjectModel, ParalCraftSlotModel> SlotViewAdded = new Signal<ParalCraftObjectModel, ParalCraftSlotModel>();
	}
}
