using System;

namespace org.osflash.signals
{
    /// <summary>
    /// One-shot result signal: the producer dispatches the result, consumers wait with addOnce.
    /// Once dispatched it stays resolved, and a listener added later is called at once with the
    /// last values.
    /// </summary>
    public class Promise : OnceSignal
    {
        public Promise() { remember = true; }
    }

    public class Promise<T1> : SignalBase<Action<T1>, Slot<T1>>
    {
        public Promise() { remember = true; }
        public void dispatch(T1 a1) => each(l => l(a1));
    }

    public class Promise<T1, T2> : SignalBase<Action<T1, T2>, Slot>
    {
        public Promise() { remember = true; }
        public void dispatch(T1 a1, T2 a2) => each(l => l(a1, a2));
    }

    public class Promise<T1, T2, T3> : SignalBase<Action<T1, T2, T3>, Slot>
    {
        public Promise() { remember = true; }
        public void dispatch(T1 a1, T2 a2, T3 a3) => each(l => l(a1, a2, a3));
    }

    public class Promise<T1, T2, T3, T4> : SignalBase<Action<T1, T2, T3, T4>, Slot>
    {
        public Promise() { remember = true; }
        public void dispatch(T1 a1, T2 a2, T3 a3, T4 a4) => each(l => l(a1, a2, a3, a4));
    }
}
