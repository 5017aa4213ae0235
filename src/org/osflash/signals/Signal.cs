/*
 * Adds add to the multicast signals on top of SignalBase: each class keeps listeners until they
 * are removed and dispatches its own number of values to them. add and addOnce share one list, so
 * adding a listener that is already present returns its existing slot, and that slot keeps its
 * once setting.
 */
using System;

namespace org.osflash.signals
{
    /// <summary>
    /// Multicast event: add keeps a listener until removed, addOnce drops it after one dispatch.
    /// </summary>
    public class Signal : OnceSignal
    {
        public Slot add(Action listener) => register(listener, false);
    }

    public class Signal<T1> : SignalBase<Action<T1>, Slot<T1>>
    {
        public Slot<T1> add(Action<T1> listener) => register(listener, false);
        public void dispatch(T1 a1) => each(l => l(a1));
    }

    public class Signal<T1, T2> : SignalBase<Action<T1, T2>, Slot>
    {
        public Slot add(Action<T1, T2> listener) => register(listener, false);
        public void dispatch(T1 a1, T2 a2) => each(l => l(a1, a2));
    }

    public class Signal<T1, T2, T3> : SignalBase<Action<T1, T2, T3>, Slot>
    {
        public Slot add(Action<T1, T2, T3> listener) => register(listener, false);
        public void dispatch(T1 a1, T2 a2, T3 a3) => each(l => l(a1, a2, a3));
    }
}
