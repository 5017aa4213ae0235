/*
 * Pools command instances per concrete type: GetProcess<T> reuses the oldest returned instance of
 * T and otherwise creates one through the injector, so new instances get their injected members.
 * ReturnProcess resets async commands before storing them.
 */
using Brirerix.Glib.utils.commands;
using Mivotix.Di;
using System;
using System.Collections.Generic;

namespace Brirerix.controller.utils
{
    public class ProcessStore
    {
        [Inject] public IInjector Injector;

        private Dictionary<Type, List<ICom>> _store;

        public ProcessStore()
        {
            
        }

        public T GetProcess<T>() where T : ICom, new()
        {
            Type type = typeof(T);
            if (_store != null && _store.ContainsKey(type))
            {
                List<ICom> list = _store[type];
                if (list.Count > 0)
                {
                    ICom item = list[0];
                    list.RemoveAt(0);
                    return (T)item;
                }
            }

            return Injector.InstantiateUnmapped<T>();
        }

        public void ReturnProcess(ICom process)
        {
            if (process == null)
                return;

            if (process is IAsyncCom)
                (process as IAsyncCom).Reset();

            // The key is the runtime type, which matches typeof(T) in GetProcess only when T is
            // that concrete class.
            Type type = process.GetType();

            if (_store == null)
                _store = new Dictionary<Type, List<ICom>>();

            if (!_store.ContainsKey(type))
                _store[type] = new List<ICom>();

            _store[type].Add(process);
        }
    }
}
