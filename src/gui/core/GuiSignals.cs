using org.osflash.signals;

namespace Brirerix.gui.core
{
	/// <summary>
	/// Signals of the UI root: window open and close steps, conflicts, the shared background and
	/// depth sorting.
	/// </summary>
	public class GuiSignals
	{
		public Signal<UIRootData> UIRootOpenInitiate = new Signal<UIRootData>();
		public Signal<UIRootData> UIRootOpenStart = new Signal<UIRootData>();
		public Signal<UIRootData> UIRootOpenEnd = new Signal<UIRootData>();
		public Signal<UIRootData> UIRootRealClose = new Signal<UIRootData>();
		public Signal<UIRootData> UIRootConflictOccuped = new Signal<UIRootData>();
		public Signal<UIRootData> UIRootConflictResolved = new Signal<UIRootData>();

		/// <summary>
		/// Carry the key of the window that asks for the background.
		/// </summary>
		public Signal<string> ShowBackground = new Signal<string>();
		public Signal<string> HideBackground = new Signal<string>();

		public Signal StageClicked = new Signal();

		public Signal DepthSortStart = new Signal();
		/// <summary>
		/// The layer of the topmost modal window (null when none) and the sibling index for the
		/// background.
		/// </summary>
		public Signal<LayerData, int> DepthSortEnd = new Signal<LayerData, int>();
	}
}
