/*
 * Keeps a registry of movement tasks indexed two ways, by task Uid and by the object model each
 * task moves, so either key finds the same task. AddTask writes both indexes. The RemoveTask
 * overloads take one key or the task itself, and clear the other index only where it still holds
 * that same task instance. Lookups come in a lenient form and a strong form, where strong throws
 * when the key is absent.
 */
using System;
using System.Collections.Generic;
using Glib.utils;
using Brirerix.model.proxy.movement;
using Brirerix.objects;

namespace Brirerix.model.proxy
{
    public class MovementProxy
    {
        /// <summary>
        /// Uid index; HaveTask(MovementTask) consults only this one.
        /// </summary>
        private readonly Dictionary<string,MovementTask> _tasks0 = new Dictionary<string, MovementTask>();
        /// <summary>
        /// Object index holds one task per object model, so adding a second task for the same model
        /// replaces this entry while the earlier task stays reachable by its Uid.
        /// </summary>
        private readonly Dictionary<BrirerixObjectModel,MovementTask> _tasks1 = new Dictionary<BrirerixObjectModel, MovementTask>();

        public void AddTask(MovementTask task)
        {
            if (task == null) throw new ArgumentNullException("task==null");
            _tasks0[task.Uid] = task;
            _tasks1[task.ObjectModel] = task;
        }
        public void RemoveTask(string taskKey)
        {
            if (!_tasks0.ContainsKey(taskKey)) return;
            var task = _tasks0[taskKey];
            _tasks0.Remove(taskKey);
            // The identity check keeps a newer task registered for the same object from being
            // dropped when an older task is removed by its key.
            if(_tasks1.Get(task.ObjectModel)==task) _tasks1.Remove(task.ObjectModel);
        }
        public void RemoveTask(BrirerixObjectModel objectModel)
        {
            if(!_tasks1.ContainsKey(objectModel)) return;
            var task = _tasks1[objectModel];
            // Same guard from the other side: the Uid entry is removed only if it still maps to
            // the task found through the object.
            if(_tasks0.Get(task.Uid)==task) _tasks0.Remove(task.Uid);
            _tasks1.Remove(objectModel);
        }
        public void RemoveTask(MovementTask task)
        {
            if(task==null) return;
            if(_tasks0.Get(task.Uid)==task) _tasks0.Remove(task.Uid);
            if(_tasks1.Get(task.ObjectModel)==task) _tasks1.Remove(task.ObjectModel);
        }

        public bool HaveTask(string taskKey)
        {
            return _tasks0.ContainsKey(taskKey);
        }
        public bool HaveTask(BrirerixObjectModel objectModel)
        {
            return _tasks1.ContainsKey(objectModel);
        }
        public bool HaveTask(MovementTask task)
        {
            return task != null && _tasks0.ContainsKey(task.Uid);
        }

        public MovementTask GetTask(string taskKey, bool strong=false)
        {
            if (strong && !_tasks0.ContainsKey(taskKey))
                throw new ArgumentException("!_tasks.ContainsKey(" + taskKey + ")");
            return _tasks0.Get(taskKey);
        }
        public MovementTask GetTask(BrirerixObjectModel objectModel, bool strong=false)
        {
            // Null is rejected before the lookup, unlike the string overload.
            if (objectModel == null) throw new ArgumentNullException("objectModel==null");
            if(strong && !_tasks1.ContainsKey(objectModel))
                throw new ArgumentException("!_tasks.ContainsKey(" + objectModel + ") objectModel.Uid=" + objectModel.Uid);
            return _tasks1.Get(objectModel);
        }

    }
}
