using System;

namespace org.osflash.signals.events
{
    /// <summary>
    /// One-shot result signal with five values; stays resolved once dispatched, like Promise.
    /// </summary>
    public class Promise<T1, T2, T3, T4, T5> : SignalBase<Action<T1, T2, T3, T4, T5>, Slot>
    {
        public Promise() { remember = true; }
        public void dispatch(T1 a1, T2 a2, T3 a3, T4 a4, T5 a5) => each(l => l(a1, a2, a3, a4, a5));
    }
}
