/*
 * Declares commands that start a speed meter and an FPS meter.
 */
using Glib.utils.commands;

namespace Brirerix.metrics
{
	public interface IMetricCmds
	{
		void StartSpeedMeter();
		void StartFpsMeter();
	}
}
