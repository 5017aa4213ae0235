/*
 * Shared academy event channels: promises for initialisation and activation, and signals for item
 * upgrades, box opening, box viewing and level changes.
 */
using Brirerix.model.academy;
using Brirerix.model.proxy;
using Brirerix.objects;
using org.osflash.signals;

namespace Brirerix.controller.academy
{
	public class AcademySignals
	{
		public Promise Inited = new Promise();
		public Promise Activated = new Promise();
		public Signal<int> ItemUpgraded = new Signal<int>();
		public Signal BoxOpened = new Signal();
		public Signal BoxViewedOpened = new Signal();
		public Signal LevelChanged = new Signal();
	}
}
