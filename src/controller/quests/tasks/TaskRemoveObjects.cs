/*
 * Counts removed objects for remove-object tasks. Each removal with a non-negative id, while the
 * location module reports IsUser, passes that id with 1 to updateFilterByTarget. Removals outside
 * that case add nothing.
 */
using Brirerix.locations;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.quests.tasks
{
	public class TaskRemoveObjects : TaskServiceAbstract
	{
		[Inject]
		public BrirerixObjectSignals BrirerixObjectSignals;

		[Inject]
		public ILocationModule LocationModule;

		protected override void StartListen()
		{
			BrirerixObjectSignals.OnRemoved.add(onRemoved);
		}

		protected override void StopListen()
		{
			BrirerixObjectSignals.OnRemoved.remove(onRemoved);
		}

		private void onRemoved(BrirerixObjectModel obj)
		{
			if (obj.Id >= 0 && LocationModule.IsUser)
			{
				updateFilterByTarget(obj.Id, 1);
			}
		}
	}
}
