using System;

namespace org.osflash.signals
{
    /// <summary>
    /// Binding of one listener to a signal, returned by add and addOnce.
    /// </summary>
    public class Slot
    {
        public Delegate listener { get; internal set; }
        public bool once { get; internal set; }
        internal bool removed;
    }

    public class Slot<T1> : Slot
    {
    }
}
