/*
 * Groups the signals raised by serial crafting; SerialCraftingService listens to ChangeState,
 * reading its int as a craft uid and its second value as the craft's new state.
 */
using Brirerix.gui.controls.serialCrafting;
using Brirerix.model.proxy.craft;
using org.osflash.signals;

namespace Brirerix.controller.serialCrafting {
	public class SerialCraftSignals {
		public Signal<int> OpenSlot = new Signal<int>();
		public Signal<int, int> AddTask = new Signal<int, int>();
		public Signal<int, int> GetProduct = new Signal<int, int>();
		public Signal<int, CraftStates> ChangeState = new Signal<int, CraftStates>();
		public Signal<int> ChangeCurrentCraft = new Signal<int>();
		public Signal<int, int, int> AddProduct = new Signal<int, int, int>();
		public Signal<int> Skip = new Signal<int>();
	}
}
