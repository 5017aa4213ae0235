using System;

namespace org.osflash.signals
{
    /// <summary>
    /// Signal whose listeners hear one dispatch each (addOnce); base of Signal and Promise.
    /// </summary>
    public class OnceSignal : SignalBase<Action, Slot>
    {
        public void dispatch() => each(l => l());
    }
}
