using Brirerix.controller.academy;
using Mivotix.Di;

namespace Brirerix.controller.quests.tasks
{
    /// <summary>
    /// Credits every tracked task by 1 each time an academy item is upgraded. The upgraded item's
    /// id plays no part, so any upgrade counts for all tasks.
    /// </summary>
    internal class TaskUpgradeAcademyRecipes : TaskServiceAbstract
    {
        [Inject] public AcademySignals AcademySignals;

        protected override void StartListen()
        {
            AcademySignals.ItemUpgraded.add(onItemUpgraded);
        }

        protected override void StopListen()
        {
            AcademySignals.ItemUpgraded.remove(onItemUpgraded);
        }

        private void onItemUpgraded(int obj)
        {
            updateAll();
        }
    }
}
