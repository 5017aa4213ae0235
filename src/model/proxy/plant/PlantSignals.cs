using org.osflash.signals;

namespace Brirerix.model.proxy.plant
{
	/// <summary>
	/// Signals of a plant's recipe run, each carrying the plant.
	/// </summary>
	public class PlantSignals
	{
		public Signal<PlantObjectModel> OnStarted = new Signal<PlantObjectModel>();
		public Signal<PlantObjectModel> OnStateChanged = new Signal<PlantObjectModel>();
		public Signal<PlantObjectModel> OnSkiped = new Signal<PlantObjectModel>();
		public Signal<PlantObjectModel> OnHarvest = new Signal<PlantObjectModel>();
	}
}
