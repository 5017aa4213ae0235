/*
 * Keeps handlers in a list without duplicates. Add skips a delegate equal to one already held, so
 * subscribing the same method on the same target twice does nothing. A single Remove therefore
 * fully unsubscribes it.
 */
using System;
using System.Collections.Generic;

namespace utils
{
    /// <summary>
    /// Plain multicast event: Dispatch calls the handlers present when it starts, in the order added.
    /// </summary>
    public class Evt<T1, T2>
    {
        readonly List<Action<T1, T2>> _handlers = new List<Action<T1, T2>>();
        public void Add(Action<T1, T2> handler) { if (!_handlers.Contains(handler)) _handlers.Add(handler); }
        public void Remove(Action<T1, T2> handler) => _handlers.Remove(handler);
        public void RemoveAll() => _handlers.Clear();
        /// <summary>
        /// Looping over a copy lets a handler add or remove handlers, itself included, without
        /// changing the loop in progress; a handler that throws stops those after it.
        /// </summary>
        public void Dispatch(T1 a1, T2 a2) { foreach (var h in _handlers.ToArray()) h(a1, a2); }
    }

    public class Evt<T1, T2, T3>
    {
        readonly List<Action<T1, T2, T3>> _handlers = new List<Action<T1, T2, T3>>();
        public void Add(Action<T1, T2, T3> handler) { if (!_handlers.Contains(handler)) _handlers.Add(handler); }
        public void Remove(Action<T1, T2, T3> handler) => _handlers.Remove(handler);
        public void RemoveAll() => _handlers.Clear();
        public void Dispatch(T1 a1, T2 a2, T3 a3) { foreach (var h in _handlers.ToArray()) h(a1, a2, a3); }
    }
}
