/*
 * Routes a one-argument event to listeners grouped by key, plus a default group that hears every
 * dispatch. Both the key dictionary and the default signal are created lazily on the first add.
 * Until then, remove returns null and dispatch and numListeners treat a missing group as empty. A
 * key's signal, once created, stays in the dictionary until removeAll drops the whole dictionary.
 */
using System;
using System.Collections.Generic;

namespace org.osflash.signals
{
    public class DictionarySignal<TKeyType, T1>
    {
        Dictionary<TKeyType, Signal<T1>> _signals;
        Signal<T1> _default;
        
        public virtual Slot<T1> add(Action<T1> listener, TKeyType key)
        {
            initDictionary(key);
            return _signals[key].add(listener);
        }

        public virtual Slot<T1> add(Action<T1> listener)
        {
            initDefault();
            return _default.add(listener);
        }


        public virtual Slot<T1> addOnce(Action<T1> listener, TKeyType key)
        {
            initDictionary(key);
            return _signals[key].addOnce(listener);
        }
        public virtual Slot<T1> addOnce(Action<T1> listener)
        {
            initDefault();
            return _default.addOnce(listener);
        }

        public Slot<T1> remove(Action<T1> listener, TKeyType key)
        {
            if (_signals == null || !_signals.ContainsKey(key))
                return null;
            return _signals[key].remove(listener);
        }
        public Slot<T1> remove(Action<T1> listener)
        {
            return _default == null ? null : _default.remove(listener);
        }

        /// <summary>
        /// Default listeners run before the key's listeners, and a key with no signal still reaches
        /// the default group.
        /// </summary>
        public virtual void dispatch(TKeyType key, T1 param1)
        {
            if (_default != null)
                _default.dispatch(param1);
            if (_signals == null || !_signals.ContainsKey(key))
                return;
            _signals[key].dispatch(param1);
        }

        public int numListeners
        {
            get
            {
                // Sums the default group and every key group; for example, 2 default listeners
                // plus keys with 1 and 3 gives 6.
                int result = _default != null ? _default.numListeners : 0;
                if (_signals == null)
                    return result;
                int count = 0;
                foreach(var signal in _signals.Values)
                {
                    count += signal.numListeners;
                }
                return count + result;
            }
        }

        public void removeAll()
        {
            if (_signals != null)
            {
                foreach(var signal in _signals.Values)
                {
                    signal.removeAll();
                }
                // Listeners are removed from each signal before the dictionary itself is dropped;
                // the default signal object is kept but emptied.
                _signals = null;
            }

            if (_default == null) return;
            _default.removeAll();
        }

        void initDictionary(TKeyType key)
        {
            if (_signals == null)
                _signals = new Dictionary<TKeyType, Signal<T1>>();
            if(!_signals.ContainsKey(key))
                _signals[key] = new Signal<T1>();
        }
        void initDefault()
        {
            if (_default == null)
                _default = new Signal<T1>();
        }
    }
}
