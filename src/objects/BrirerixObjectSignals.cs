using Brirerix.objects.brirerixObject.view;
using org.osflash.signals;

namespace Brirerix.objects
{
	/// <summary>
	/// Signals of the map objects: added to or removed from the map, registered in a location,
	/// mediators created and removed, moves, flips, stores, clicks, profits and use by the UI.
	/// </summary>
	public class BrirerixObjectSignals
	{
		public readonly Signal<BrirerixObjectModel> OnAdded = new Signal<BrirerixObjectModel>();
		public readonly Signal<BrirerixObjectModel> OnRemoved = new Signal<BrirerixObjectModel>();
		public readonly Signal<BrirerixObjectModel> OnRegistry = new Signal<BrirerixObjectModel>();
		public readonly Signal<BrirerixObjectModel> OnUnregistry = new Signal<BrirerixObjectModel>();
		public readonly Signal<BrirerixObjectModel> AddMediator = new Signal<BrirerixObjectModel>();
		public readonly Signal<BrirerixObjectModel> RemoveMediator = new Signal<BrirerixObjectModel>();
		public readonly Signal<BrirerixObjectModel> OnGetProfit = new Signal<BrirerixObjectModel>();
		public readonly Signal<BrirerixObjectModel> OnStartMoveObjet = new Signal<BrirerixObjectModel>();
		public readonly Signal<BrirerixObjectModel> OnMove = new Signal<BrirerixObjectModel>();
		public readonly Signal<BrirerixObjectModel> OnFlip = new Signal<BrirerixObjectModel>();
		public readonly Signal<BrirerixObjectModel> OnStore = new Signal<BrirerixObjectModel>();
		public readonly Signal<BrirerixObjectMediator> OnClick = new Signal<BrirerixObjectMediator>();
		/// <summary>
		/// Carry the uid of the object that a UI starts or ends using.
		/// </summary>
		public readonly Signal<int> StartUseBrirerixObject = new Signal<int>();
		public readonly Signal<int> EndUseBrirerixObject = new Signal<int>();
	}
}
