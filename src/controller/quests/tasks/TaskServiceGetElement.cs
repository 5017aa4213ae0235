/*
 * Credits tasks when an item of type 0 is gained. It keeps an index from target item id to the
 * tasks naming that id, so each resource delta only visits matching tasks. TaskAdded and
 * TaskRemoved keep the index in step with the base class's task set. The PROCESS_ITEM_DELTA
 * subscription starts and stops with the base class's listening.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.model.proxy.quests;
using Brirerix.modules.resource;
using Mivotix.Di;

namespace Brirerix.controller.quests.tasks
{
    class TaskServiceGetElement : TaskServiceAbstract
    {
        [Inject] public ResourceSignals ResourceSignals;
        
        /// <summary>
        /// Maps a target item id to the tasks that name it. The lists stay in the map after their
        /// last task has been removed.
        /// </summary>
        private readonly Dictionary<int, List<QuestTaskModel>> _targetToTaskMap = new Dictionary<int, List<QuestTaskModel>>();
        
        protected override void StartListen()
        {
            ResourceSignals.PROCESS_ITEM_DELTA.add(onProccesItem);
        }

        protected override void StopListen()
        {
            ResourceSignals.PROCESS_ITEM_DELTA.remove(onProccesItem);
        }

        private void onProccesItem(ItemPoint item)
        {
            // Only gains count; zero or negative deltas and items of other types are ignored.
            if(item.count <= 0) return;
            if(item.type != 0) return;
            
            if (_targetToTaskMap.ContainsKey(item.id))
            {
                var tasks = _targetToTaskMap[item.id];
                foreach (var task in tasks)
                {
                    // The gained amount becomes the delta. For example, +3 of item 12 adds 3 to
                    // every task listed under 12.
                    updateTask(task, item.count);
                }
            }
        }

        protected override void TaskAdded(QuestTaskModel task)
        {
            foreach (var target in task.Targets)
            {
                // A list is created the first time any task names this target.
                if (!_targetToTaskMap.ContainsKey(target))
                {
                    _targetToTaskMap[target] = new List<QuestTaskModel>();
                }
                _targetToTaskMap[target].Add(task);
            }
        }

        protected override void TaskRemoved(QuestTaskModel task)
        {
            foreach (var target in task.Targets)
            {
                if (_targetToTaskMap.ContainsKey(target))
                {
                    // Removes the task from each of its targets' lists. Targets with no list are
                    // skipped.
                    _targetToTaskMap[target].Remove(task);
                }
            }
        }
    }
}
