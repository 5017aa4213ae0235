/*
 * Command entry points. Each resolves the network-speed or FPS meter from the injector and calls
 * Activate on it, which starts that meter's signal wiring.
 */
using Glib.utils.commands;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.metrics
{
	public class MetricCmds : IMetricCmds
	{
		[Inject]
		public IInjector Injector;

		public MetricCmds ()
		{
		}

		public void StartSpeedMeter()
		{
			Injector.GetInstance<net.NetSpeedMeter>().Activate();
		}

		public void StartFpsMeter()
		{
			Injector.GetInstance<fps.FpsMeter>().Activate();
		}
	}
}
