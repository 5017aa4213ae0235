using System;
using System.Collections.Generic;

namespace org.osflash.signals
{
    /// <summary>
    /// Listener list shared by the signals. A listener stands at most once; listeners run in the
    /// order added. A dispatch calls the listeners present when it
    /// starts, skipping those removed meanwhile; a once-listener is removed before it runs.
    /// A signal that remembers (Promise) is resolved by its first dispatch: addOnce then calls the
    /// listener at once with the last dispatched values.
    /// </summary>
    public abstract class SignalBase<TListener, TSlot> where TListener : Delegate where TSlot : Slot, new()
    {
        readonly List<TSlot> _slots = new List<TSlot>();
        protected bool remember;
        Action<TListener> _resolved;

        public int numListeners => _slots.Count;

        public TSlot addOnce(TListener listener)
        {
            if (_resolved == null || listener == null) return register(listener, true);
            _resolved(listener);
            return new TSlot { listener = listener, once = true, removed = true };
        }

        protected TSlot register(TListener listener, bool once)
        {
            if (listener == null) throw new ArgumentNullException(nameof(listener));
            var slot = _slots.Find(s => s.listener.Equals(listener));
            if (slot != null) return slot;
            slot = new TSlot { listener = listener, once = once };
            _slots.Add(slot);
            return slot;
        }

        public TSlot remove(TListener listener)
        {
            int i = listener == null ? -1 : _slots.FindIndex(s => s.listener.Equals(listener));
            if (i < 0) return null;
            var slot = _slots[i];
            slot.removed = true;
            _slots.RemoveAt(i);
            return slot;
        }

        public void removeAll()
        {
            foreach (var slot in _slots) slot.removed = true;
            _slots.Clear();
        }

        protected void each(Action<TListener> call)
        {
            if (remember) _resolved = call;
            if (_slots.Count == 0) return;
            foreach (var slot in _slots.ToArray())
            {
                if (slot.removed) continue;
                if (slot.once) remove((TListener)slot.listener);
                call((TListener)slot.listener);
            }
        }
    }
}
