/*
 * Keeps one Signal per key, created on the first add for that key, plus a default Signal for
 * keyless listeners. A dispatch runs the default listeners first, then those of the key.
 */
using System;
using System.Collections.Generic;

namespace org.osflash.signals
{
    /// <summary>
    /// DictionarySignal for listeners with no argument: keyless listeners hear every key, the others
    /// only their own.
    /// </summary>
    public class DictionarySignal<TKeyType>
    {
        Dictionary<TKeyType, Signal> _signals;
        Signal _default;

        public virtual Slot add(Action listener, TKeyType key) => get(key).add(listener);
        public virtual Slot addOnce(Action listener, TKeyType key) => get(key).addOnce(listener);
        public virtual Slot addOnce(Action listener) => (_default ??= new Signal()).addOnce(listener);

        public Slot remove(Action listener, TKeyType key)
        {
            // Removing with a key that has no signal returns null and creates nothing.
            return _signals != null && _signals.TryGetValue(key, out var signal) ? signal.remove(listener) : null;
        }
        public Slot remove(Action listener) => _default?.remove(listener);

        public virtual void dispatch(TKeyType key)
        {
            _default?.dispatch();
            // A key with no listeners reaches only the keyless ones.
            if (_signals != null && _signals.TryGetValue(key, out var signal)) signal.dispatch();
        }

        Signal get(TKeyType key)
        {
            _signals ??= new Dictionary<TKeyType, Signal>();
            if (!_signals.TryGetValue(key, out var signal)) _signals[key] = signal = new Signal();
            return signal;
        }
    }
}
