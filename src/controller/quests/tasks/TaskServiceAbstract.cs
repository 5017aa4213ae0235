/*
 * Turns game events into quest progress. It keeps the tracked quest tasks keyed by UniKey and
 * sends each credited task to QuestCmds.UpdateQuest with its quest uid, task index and a delta.
 * Subscriptions follow the task count: StartListen runs when the first task arrives and StopListen
 * when the last one leaves, so a subclass only listens while it has something to credit.
 * Subclasses pick matching tasks through updateAll or the filtered helpers. These collect the
 * matches into the shared Checking list, update each one, then empty the list.
 */
using System.Collections.Generic;
using System.Linq;
using Brirerix.model.proxy.quests;
using Mivotix.Di;

namespace Brirerix.controller.quests.tasks
{
    public abstract class TaskServiceAbstract
    {
        [Inject] public QuestCmds QuestCmds;

        protected abstract void StartListen();
        protected abstract void StopListen();

        /// <summary>
        /// Keyed by UniKey. AddTask ignores a second task with the same key, so the first one stays
        /// registered.
        /// </summary>
        protected readonly Dictionary<int, QuestTaskModel> Tasks = new Dictionary<int, QuestTaskModel>();
        /// <summary>
        /// Scratch list shared by the update helpers. It is filled just before updateChecking and
        /// cleared at the end of each pass.
        /// </summary>
        protected readonly List<QuestTaskModel> Checking = new List<QuestTaskModel>();
        protected virtual void TaskAdded(QuestTaskModel task){}
        protected virtual void TaskRemoved(QuestTaskModel task){}
        public void AddTask(QuestTaskModel task)
        {
            if(task == null) return;
            if (Tasks.ContainsKey(task.UniKey)) return;
            Tasks[task.UniKey] = task;
            TaskAdded(task);
            // The count is 1 only on the step from empty to one task, so repeated adds do not
            // subscribe twice.
            if (Tasks.Count == 1)
            {
                StartListen();
            }
        }

        public void RemoveTask(QuestTaskModel task)
        {
            if(task == null) return;
            if (!Tasks.ContainsKey(task.UniKey)) return;
            
            Tasks.Remove(task.UniKey);
            TaskRemoved(task);
            // The count reaches 0 only when the last tracked task is removed. A later AddTask then
            // makes the count 1 again and restarts listening.
            if (Tasks.Count == 0)
            {
                 StopListen();
            }
        }

        protected void updateTask(QuestTaskModel task, int delta = 1)
        {
            QuestCmds.UpdateQuest(task.QuestUid, task.Index, delta);
        }

        protected void updateAll(int delta = 1)
        {
            // Every tracked task is credited, with no filtering.
            Checking.AddRange(Tasks.Values);
            updateChecking(delta);
        }
       
        protected void updateFilterByTarget(int id, int delta = 1)
        {
            // Tasks with null or empty Targets never match. For example, with id 7, a task with
            // Targets {7, 9} is credited and one with Targets {} is not.
            Checking.AddRange(Tasks.Values.Where(t => t.Targets != null && t.Targets.Count > 0 && t.Targets.Contains(id)));
            updateChecking(delta);
        }
        
        protected void updateFilterByGroup(Brirerix.model.items.ItemInfo info, int delta = 1)
        {
            // A task matches when the item's info shares at least one group with it, as decided by
            // HasSomeGroup. Tasks with no groups are skipped.
            Checking.AddRange(Tasks.Values.Where(t => t.Groups != null 
                                                      && t.Groups.Count > 0 
                                                      && info.HasSomeGroup(t.Groups)));
            updateChecking(delta);
        }


        private void updateChecking(int delta = 1)
        {
            // When no task matched, nothing is sent to QuestCmds.
            if (Checking.Count == 0)
            {
                return;
            }

            foreach (var task in Checking)
            {
                updateTask(task, delta);
            }
            Checking.Clear();
        }
    }
}
