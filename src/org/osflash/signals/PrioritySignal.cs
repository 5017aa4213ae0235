using System;

namespace org.osflash.signals
{
    /// <summary>
    /// Signal whose listeners may carry a priority; higher priority hears the dispatch first.
    /// </summary>
    public class PrioritySignal<T1, T2, T3> : Signal<T1, T2, T3>
    {
        public Slot addWithPriority(Action<T1, T2, T3> listener, int priority = 0) => register(listener, false, priority);
        public Slot addOnceWithPriority(Action<T1, T2, T3> listener, int priority = 0) => register(listener, true, priority);
    }
}
