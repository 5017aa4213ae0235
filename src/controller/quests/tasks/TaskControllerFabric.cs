/*
 * Maps a numeric task type from 0 to 12 to a task service and returns a new object on every call.
 * Types 1–6 come in pairs of single and group variants for getting elements, starting crafts and
 * having objects. Any other value, negatives included, throws ArgumentException.
 */
using Brirerix.controller.quests.tasks;
using System;

namespace Brirerix.controller.quests.tasks
{

    public static class TaskControllerFabric
    {
        public static TaskServiceAbstract Get(int type)
        {
            switch (type)
            {
                case 0: return new TaskCompleteOrders();

                case 1: return new TaskGetElements();
                case 2: return new TaskGetElementsGroup();

                case 3: return new TaskStartCraftElements();
                case 4: return new TaskStartCraftElementsGroup();

                case 5: return new TaskHasObjects();
                case 6: return new TaskHasObjectsGroup();

                case 7: return new TaskFillBalancerContainers();
                case 8: return new TaskOpenBalancerBoxes();
                case 9: return new TaskUpgradeAcademyRecipes();
				case 10: return new TaskOpenAcademyChests();
                case 11: return new TaskFillExpeditorContainers();
                case 12: return new TaskCompleteExpeditors();

            }

            // Reached only when no case matched, since every case returns.
            throw new ArgumentException("No such task type: " + type);
        }
    }

}
