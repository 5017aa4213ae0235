/*
 * Seeds starting resources. For ids 0 to 99 it builds an ItemPoint with a count from
 * Mat.RandomInt(1, 100), keeps only those with item info, and writes each to both the real and
 * view stores. It then dispatches RESOURCE_RECEIVED once and completes.
 */
using Glib.commands;
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Mivotix.Di;

namespace Brirerix.initApp
{
	public class InitResourceCommand : ProgressCommand
	{
		[Inject]
		public IItemInfoProvider info;
		[Inject]
		public ResourceProxy resource;
		[Inject]
		public ResourceSignals resourceSignals;

		public InitResourceCommand()
		{

		}

		public override void execute()
		{
			base.execute();

			ItemPoint p;

			for (int i = 0; i < 100; i++)
			{
				p = new ItemPoint(0, i, Mat.RandomInt(1, 100));
				// A null from getInfo means no item info for that point, so the point is skipped.
				if (info.getInfo(p, false) != null)
				{
					resource.RealStore.SetCount(p);
					resource.ViewStore.SetCount(p);
				}
			}

			// Dispatched once, after the loop, not per stored point.
			resourceSignals.RESOURCE_RECEIVED.dispatch();
			_execute_complete();
		}
	}
}
