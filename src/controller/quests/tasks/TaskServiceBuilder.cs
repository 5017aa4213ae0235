/*
 * Maps a numeric quest task type to the service that tracks it. Valid types are 0 to 14, and each
 * maps to its own service class. Services are created lazily with the injector's
 * InstantiateUnmapped and cached per class. As a result, every quest task of one type is added to
 * the same instance and shares its subscriptions.
 */
using System;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.controller.quests.tasks
{
    public class TaskServiceBuilder
    {
        [Inject] public IInjector Injector;
        private Dictionary<Type, TaskServiceAbstract> _store;
        
        /// <summary>
        /// Any number outside 0 to 14 throws ArgumentException. For example, Get(5) returns the
        /// cached TaskHasObjects, creating it on the first call.
        /// </summary>
        public TaskServiceAbstract Get(int type)
        {
            switch (type)
            {
                case 0:
                    return Get<TaskCompleteOrders>();
                case 1:
                    return Get<TaskGetElements>();
                case 2:
                    return Get<TaskGetElementsGroup>();
                case 3:
                    return Get<TaskStartCraftElements>();
                case 4:
                    return Get<TaskStartCraftElementsGroup>();
                case 5:
                    return Get<TaskHasObjects>();
                case 6:
                    return Get<TaskHasObjectsGroup>();
                case 7:
                    return Get<TaskFillBalancerContainers>(); 
                case 8:
                    return Get<TaskOpenBalancerBoxes>(); 
                case 9:
                    return Get<TaskUpgradeAcademyRecipes>();
                case 10:
                    return Get<TaskOpenAcademyChests>();
                case 11:
                    return Get<TaskFillExpeditorContainers>();
                case 12:
                    return Get<TaskCompleteExpeditors>();
                case 13:
                    return Get<TaskRemoveObjects>();
                case 14:
                    return Get<TaskRemoveObjectsGroup>();
                
                default:
                    throw new ArgumentException("No such task type: " + type);
            }
        }
        
        /// <summary>
        /// The cache is created on first use and keyed by the exact generic type. Later calls for
        /// the same T return the instance stored the first time.
        /// </summary>
        private T Get<T>() where T : TaskServiceAbstract
        {
            if (_store == null)
            {
                _store = new Dictionary<Type, TaskServiceAbstract>();
            }
            var type = typeof(T);
            if (_store.ContainsKey(type))
            {
                return (T) _store[type];
            }
            T result = Injector.InstantiateUnmapped<T>();
            _store.Add(type, result);
            return result;
        }
    }
}
