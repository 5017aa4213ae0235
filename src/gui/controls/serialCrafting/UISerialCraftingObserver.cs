/*
 * Shared signals and switches between serial-crafting controls: skip and buy-slot clicks carrying
 * the clicked RectTransform, their enable flags, and a two-int slot-icon preview signal.
 */
namespace Brirerix.gui.controls.serialCrafting
{
	using org.osflash.signals;

	public class UISerialCraftingObserver
	{
		public Signal<UnityEngine.RectTransform> OnSkipClicked = new Signal<UnityEngine.RectTransform>();
		public bool SkipEnable = true;
		public Signal<UnityEngine.RectTransform> OnBuySlotClicked = new Signal<UnityEngine.RectTransform>();
		public bool BuySlotEnable = true;
		public Signal<int, int> SetPreviewSlotIcon = new Signal<int, int>();
	}

}
