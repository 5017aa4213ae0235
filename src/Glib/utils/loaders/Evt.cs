using System;
using System.Collections.Generic;

namespace Glib.utils.loaders
{
    /// <summary>
    /// Plain event with no arguments: Dispatch calls the handlers present when it starts.
    /// </summary>
    public class Evt
    {
        readonly List<Action> _handlers = new List<Action>();
        public void Add(Action handler) { if (!_handlers.Contains(handler)) _handlers.Add(handler); }
        public void RemoveAll() => _handlers.Clear();
        public void Dispatch() { foreach (var h in _handlers.ToArray()) h(); }
    }
}
